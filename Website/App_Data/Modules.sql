-- The module registrations (the counterpart of the modules' manifests): module name, control key
-- ('' = the view) and the control under Website/.
INSERT INTO ModuleControls (ModuleName, ControlKey, ControlSrc) VALUES
    ('Valvilio.AffiliateTracking', '', 'DesktopModules/Valvilio.AffiliateTracking/TrackAffiliateId.ascx'),
    ('Valvilio.AffiliateTracking', 'Settings', 'DesktopModules/Valvilio.AffiliateTracking/AffiliateTrackingSettings.ascx'),
    ('Valvilio.CategoryMenu', '', 'DesktopModules/Valvilio.CategoryMenu/CategoryMenu.ascx'),
    ('Valvilio.CategoryMenu', 'Settings', 'DesktopModules/Valvilio.CategoryMenu/catmenusettings.ascx'),
    ('Valvilio.ManufacturerMenu', '', 'DesktopModules/Valvilio.ManufacturerMenu/ManufacturerMenu.ascx'),
    ('Valvilio.ManufacturerMenu', 'Settings', 'DesktopModules/Valvilio.ManufacturerMenu/ManMenuSettings.ascx'),
    ('Valvilio.QuickOrderEntry', 'Settings', 'DesktopModules/Valvilio.QuickOrderEntry/quickordersettings.ascx'),
    ('Valvilio.FeaturedProducts', '', 'DesktopModules/Valvilio.FeaturedProducts/FeaturedProducts.ascx'),
    ('Valvilio.FeaturedProducts', 'Settings', 'DesktopModules/Valvilio.FeaturedProducts/featuredsettings.ascx'),
    ('Valvilio.MiniCart', '', 'DesktopModules/Valvilio.MiniCart/minicart.ascx'),
    ('Valvilio.MiniCart', 'Settings', 'DesktopModules/Valvilio.MiniCart/minicartsettings.ascx'),
    ('Valvilio.Search', '', 'DesktopModules/Valvilio.Search/Search.ascx'),
    ('Valvilio.Search', 'Settings', 'DesktopModules/Valvilio.Search/SearchSettings.ascx'),
    ('Valvilio.AddressBook', '', 'DesktopModules/Valvilio.AddressBook/AddressBook.ascx'),
    ('Valvilio.AddressBook', 'ManageABCustomers', 'DesktopModules/Valvilio.AddressBook/ManageABCustomers.ascx'),
    ('Valvilio.AddressBook', 'ManageBuyers', 'DesktopModules/Valvilio.AddressBook/ManageBuyers.ascx'),
    ('Valvilio.AddressBook', 'AddressBookSettings', 'DesktopModules/Valvilio.AddressBook/AddressBookSettings.ascx'),
    ('Valvilio.MyAccount', '', 'DesktopModules/Valvilio.MyAccount/MyAccountManageOrders.ascx'),
    ('Valvilio.MyAccount', 'MyAccountManageOrders', 'DesktopModules/Valvilio.MyAccount/MyAccountManageOrders.ascx'),
    ('Valvilio.MyAccount', 'MyAccountInvoice', 'DesktopModules/Valvilio.MyAccount/myaccountinvoice.ascx'),
    ('Valvilio.MyAccount', 'Settings', 'DesktopModules/Valvilio.MyAccount/MyAccountSettings.ascx')
ON CONFLICT (ModuleName, ControlKey) DO UPDATE SET ControlSrc = EXCLUDED.ControlSrc;
