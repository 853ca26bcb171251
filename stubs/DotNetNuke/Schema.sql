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
CREATE TABLE IF NOT EXISTS Users (
    UserID serial PRIMARY KEY,
    PortalID int NOT NULL DEFAULT 0,
    Username varchar(100) NOT NULL,
    Password varchar(100) NOT NULL,
    FirstName varchar(50),
    LastName varchar(50),
    DisplayName varchar(128),
    Email varchar(256),
    IsSuperUser boolean NOT NULL DEFAULT false,
    Approved boolean NOT NULL DEFAULT true
);
CREATE TABLE IF NOT EXISTS UserProfile (
    UserID int NOT NULL REFERENCES Users,
    PropertyName varchar(50) NOT NULL,
    PropertyValue text,
    PRIMARY KEY (UserID, PropertyName)
);
CREATE TABLE IF NOT EXISTS Roles (
    RoleID serial PRIMARY KEY,
    PortalID int NOT NULL DEFAULT 0,
    RoleName varchar(50) NOT NULL
);
CREATE TABLE IF NOT EXISTS UserRoles (
    UserID int NOT NULL REFERENCES Users,
    RoleID int NOT NULL REFERENCES Roles,
    ExpiryDate timestamp,
    PRIMARY KEY (UserID, RoleID)
);
CREATE TABLE IF NOT EXISTS EventLog (
    LogID serial PRIMARY KEY,
    LogTypeKey varchar(35) NOT NULL,
    PortalID int,
    UserID int,
    PropertyName varchar(200),
    PropertyValue text,
    LogCreateDate timestamp NOT NULL DEFAULT now()
);
-- The host settings, with the mail server (mails go to the pickup folder of web.config) and the
-- file types allowed for uploads.
CREATE TABLE IF NOT EXISTS HostSettings (
    SettingName varchar(50) PRIMARY KEY,
    SettingValue text
);
INSERT INTO HostSettings (SettingName, SettingValue) VALUES ('SMTPServer', 'localhost'), ('SMTPAuthentication', '0'), ('SMTPUsername', ''),
    ('SMTPPassword', ''), ('FileExtensions', 'jpg,jpeg,jpe,gif,bmp,png,pdf,txt,doc,docx,xls,xlsx,zip')
ON CONFLICT DO NOTHING;
