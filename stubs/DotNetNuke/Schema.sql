-- Stand-in for the DotNetNuke host: its tables, named as DNN names them, with the columns used.
CREATE TABLE IF NOT EXISTS Tabs (
    TabID serial PRIMARY KEY,
    PortalID int NOT NULL DEFAULT 0,
    TabName varchar(200) NOT NULL,
    IsVisible boolean NOT NULL DEFAULT true,
    IsDeleted boolean NOT NULL DEFAULT false
);
CREATE TABLE IF NOT EXISTS Modules (
    ModuleID serial PRIMARY KEY,
    PortalID int NOT NULL DEFAULT 0,
    ModuleName varchar(200) NOT NULL,
    IsDeleted boolean NOT NULL DEFAULT false
);
CREATE TABLE IF NOT EXISTS TabModules (
    TabModuleID serial PRIMARY KEY,
    TabID int NOT NULL REFERENCES Tabs,
    ModuleID int NOT NULL REFERENCES Modules,
    ModuleOrder int NOT NULL DEFAULT 0,
    IsDeleted boolean NOT NULL DEFAULT false
);
CREATE TABLE IF NOT EXISTS ModuleSettings (
    ModuleID int NOT NULL REFERENCES Modules,
    SettingName varchar(50) NOT NULL,
    SettingValue text,
    PRIMARY KEY (ModuleID, SettingName)
);
CREATE TABLE IF NOT EXISTS TabModuleSettings (
    TabModuleID int NOT NULL REFERENCES TabModules,
    SettingName varchar(50) NOT NULL,
    SettingValue text,
    PRIMARY KEY (TabModuleID, SettingName)
);
-- The module registrations: module name, control key ('' = the view) and the .ascx under Website/.
CREATE TABLE IF NOT EXISTS ModuleControls (
    ModuleName varchar(200) NOT NULL,
    ControlKey varchar(50) NOT NULL DEFAULT '',
    ControlSrc varchar(256) NOT NULL,
    PRIMARY KEY (ModuleName, ControlKey)
);
