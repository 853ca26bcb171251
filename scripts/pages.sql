-- One page per registered module, named after it, holding one instance of it (made once).
WITH missing AS (
    SELECT DISTINCT ModuleName FROM ModuleControls mc
    WHERE ControlKey = '' AND NOT EXISTS (SELECT 1 FROM Modules m WHERE m.ModuleName = mc.ModuleName)
), tabs AS (
    INSERT INTO Tabs (TabName) SELECT replace(ModuleName, 'Valvilio.', '') FROM missing RETURNING TabID, TabName
), modules AS (
    INSERT INTO Modules (ModuleName) SELECT ModuleName FROM missing RETURNING ModuleID, ModuleName
)
INSERT INTO TabModules (TabID, ModuleID)
SELECT t.TabID, m.ModuleID FROM tabs t JOIN modules m ON t.TabName = replace(m.ModuleName, 'Valvilio.', '');
