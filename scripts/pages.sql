-- One page per registered module, named after it, holding one instance of it, and the shop page
-- "Shop" holding the Valvilio.BuyNow module whose settings the other modules read (made once).
WITH missing AS (
    SELECT DISTINCT ModuleName FROM ModuleControls mc
    WHERE NOT EXISTS (SELECT 1 FROM Modules m WHERE m.ModuleName = mc.ModuleName)
    UNION SELECT 'Valvilio.BuyNow' WHERE NOT EXISTS (SELECT 1 FROM Modules WHERE ModuleName = 'Valvilio.BuyNow')
), tabs AS (
    INSERT INTO Tabs (TabName)
    SELECT CASE ModuleName WHEN 'Valvilio.BuyNow' THEN 'Shop' ELSE replace(ModuleName, 'Valvilio.', '') END FROM missing
    RETURNING TabID, TabName
), modules AS (
    INSERT INTO Modules (ModuleName) SELECT ModuleName FROM missing RETURNING ModuleID, ModuleName
)
INSERT INTO TabModules (TabID, ModuleID)
SELECT t.TabID, m.ModuleID FROM tabs t JOIN modules m
    ON t.TabName = CASE m.ModuleName WHEN 'Valvilio.BuyNow' THEN 'Shop' ELSE replace(m.ModuleName, 'Valvilio.', '') END;

-- The shop's settings (store currency, no tax, cards kept for the shop to charge, the sender of its
-- mails), and the shop page for the featured products and the product details, which can't show
-- without one, and for the mini cart, which reads the shop's tax settings through it, and the
-- product details page for the featured products.
INSERT INTO TabModuleSettings (TabModuleID, SettingName, SettingValue)
SELECT tm.TabModuleID, s.Name, s.Value FROM TabModules tm JOIN Modules m USING (ModuleID)
    CROSS JOIN (VALUES ('StoreCurrency', 'en-US'), ('ValvilioTax', ''), ('Gateway', 'MANUAL'), ('SendFromEmail', 'shop@localhost')) s (Name, Value)
WHERE m.ModuleName = 'Valvilio.BuyNow'
ON CONFLICT DO NOTHING;
INSERT INTO TabModuleSettings (TabModuleID, SettingName, SettingValue)
SELECT tm.TabModuleID, s.Name, (SELECT t.TabID FROM Tabs t WHERE t.TabName = s.Page ORDER BY t.TabID LIMIT 1)::text
FROM TabModules tm JOIN Modules m USING (ModuleID) JOIN (VALUES ('Valvilio.FeaturedProducts', 'FPBuyNowPage', 'Shop'),
    ('Valvilio.FeaturedProducts', 'FPProductDetailPage', 'ProductDetails'), ('Valvilio.ProductDetails', 'PDBuyNowPage', 'Shop'),
    ('Valvilio.MiniCart', 'MCBuyNowPage', 'Shop')) s (Module, Name, Page)
    ON s.Module = m.ModuleName
ON CONFLICT DO NOTHING;
