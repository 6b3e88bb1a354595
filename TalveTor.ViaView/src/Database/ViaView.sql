-- The ViaView database (ViaView.mdb beside the exe): the tables and saved queries that Helpers/OleDbHelper.cs reads and
-- writes, and their reference rows. The build runs this file through sqlite3 (Database.targets); the program reaches it
-- through stubs/Jet. Columns keep their Jet types as declared types (LONG, YESNO, DATETIME, VARCHAR(n)), so the reader
-- hands back Int32, Boolean, DateTime and String as the Jet provider did. Saved queries are read by position.

CREATE TABLE ConfigSetting (AutoImport YESNO, ProductFilePath VARCHAR(80), ImportedProductFile VARCHAR(25),
    PurgeBeforeImport YESNO, StartupPath VARCHAR(80), ArcUnpackExe VARCHAR(80), ArcUnpackArgs VARCHAR(80),
    ArjUnpackExe VARCHAR(80), ArjUnpackArgs VARCHAR(80), LhaUnpackExe VARCHAR(80), LhaUnpackArgs VARCHAR(80),
    PakUnpackExe VARCHAR(80), PakUnpackArgs VARCHAR(80), RarUnpackExe VARCHAR(80), RarUnpackArgs VARCHAR(80),
    ZipUnpackExe VARCHAR(80), ZipUnpackArgs VARCHAR(80), ZooUnpackExe VARCHAR(80), ZooUnpackArgs VARCHAR(80));

CREATE TABLE Product (ProductID INTEGER PRIMARY KEY AUTOINCREMENT, Code VARCHAR(10), ProductName VARCHAR(35),
    [Platform] VARCHAR(50), [Type] VARCHAR(50), Contact VARCHAR(50), [Address] VARCHAR(50), Assigned VARCHAR(50),
    Updated VARCHAR(50));

CREATE TABLE Network (NetworkID INTEGER PRIMARY KEY AUTOINCREMENT, NetworkName VARCHAR(50), [Description] VARCHAR(255),
    DomainName VARCHAR(50), IncludeZones VARCHAR(20), NodeListPath VARCHAR(80), NodeListName VARCHAR(15),
    PointListPath VARCHAR(80), EchoListPath VARCHAR(80), FileListPath VARCHAR(80), CompiledDate DATETIME,
    CompiledName VARCHAR(15), NodelistDT DATETIME, PointlistDT DATETIME, EcholistDT DATETIME, FilelistDT DATETIME);

-- Nodelist holds the node list; NodelistEx the point list (boss rows with their points). ParentID is the NodelistID of
-- the row above in the list's hierarchy, 0 at the top. Keyword is the value of 002's Keyword enum.
CREATE TABLE Nodelist (NodelistID INTEGER PRIMARY KEY AUTOINCREMENT, NetworkID LONG, ParentID LONG,
    [Address] VARCHAR(23), AZone LONG, ANet LONG, ANode LONG, APoint LONG, Keyword LONG, NodeName VARCHAR(60),
    Location VARCHAR(60), SysOpName VARCHAR(60), PhoneNumber VARCHAR(60), BaudRate VARCHAR(15), [Flags] VARCHAR(255));
CREATE INDEX NodelistNetwork ON Nodelist (NetworkID);
CREATE INDEX NodelistNumber ON Nodelist (AZone, ANet, ANode, APoint);
CREATE INDEX NodelistAddress ON Nodelist ([Address]);

CREATE TABLE NodelistEx (NodelistID INTEGER PRIMARY KEY AUTOINCREMENT, NetworkID LONG, ParentID LONG,
    [Address] VARCHAR(23), AZone LONG, ANet LONG, ANode LONG, APoint LONG, Keyword LONG, NodeName VARCHAR(60),
    Location VARCHAR(60), SysOpName VARCHAR(60), PhoneNumber VARCHAR(60), BaudRate VARCHAR(15), [Flags] VARCHAR(255));
CREATE INDEX NodelistExNetwork ON NodelistEx (NetworkID);

CREATE TABLE Echolist (EcholistID INTEGER PRIMARY KEY AUTOINCREMENT, NetworkID LONG, AreaName VARCHAR(50),
    [Description] VARCHAR(80));
CREATE INDEX EcholistNetwork ON Echolist (NetworkID);

CREATE TABLE Filelist (FilelistID INTEGER PRIMARY KEY AUTOINCREMENT, NetworkID LONG, AreaName VARCHAR(50),
    AccessLevel LONG, AccessLock VARCHAR(40), [Description] VARCHAR(80));
CREATE INDEX FilelistNetwork ON Filelist (NetworkID);

-- The nodelist keywords, by the value of 002's Keyword enum, with the word the list writes (none for a plain node).
CREATE TABLE Keyword (KeywordID INTEGER PRIMARY KEY, KeywordName VARCHAR(10));
INSERT INTO Keyword VALUES (0, ''), (1, 'Hold'), (2, 'Pvt'), (3, 'Down'), (4, 'Drk'), (5, 'Host'), (6, 'Hub'),
    (7, 'Point'), (8, 'Pop'), (9, 'Region'), (10, 'Zone'), (11, 'Boss');

-- Read by position: 0..14 the list columns, 15 the keyword's word.
CREATE VIEW NodelistView AS SELECT n.*, k.KeywordName FROM Nodelist n LEFT JOIN Keyword k ON k.KeywordID = n.Keyword;
CREATE VIEW PointlistView AS SELECT n.*, k.KeywordName FROM NodelistEx n LEFT JOIN Keyword k ON k.KeywordID = n.Keyword;

-- The flag groups of 002's FlagsField. NodeDetailForm takes the online period from category 7 and files the flags it
-- does not know after "U" under 12.
CREATE TABLE FlagCategory (FlagCategoryID INTEGER PRIMARY KEY, CategoryName VARCHAR(50), [Description] VARCHAR(255));
INSERT INTO FlagCategory VALUES
    (1, 'Operating condition', 'When and from whom the node takes calls'),
    (2, 'Modem', 'Modem protocols the node answers with'),
    (3, 'Compression', 'Error correction and data compression on the modem link'),
    (4, 'File request', 'File and update requests the node honours'),
    (5, 'Gateway', 'Gateways to other mail systems'),
    (6, 'Mail period', 'Mail hours the node keeps'),
    (7, 'Online period', 'Hours a node that is not CM is online'),
    (8, 'ISDN', 'ISDN protocols the node answers with'),
    (9, 'Internet capability', 'How the node is reached over the Internet or by e-mail'),
    (10, 'Robot', 'Automatic services the node runs'),
    (11, 'User', 'User flags, after U: roles and agreements within the network'),
    (12, 'Networks', 'Other flags after U that the program does not know, such as another network''s own flags');

-- One row for every flag that 002's flag enums and flag classes name. Prefix is the enum member's name (so "#02" is
-- Pound_02), as NodeDetailForm finds a flag by it; Syntax is the text in the list. NONE is the zero member of every
-- flag enum, which HasFlag always finds.
CREATE TABLE Flag (FlagID INTEGER PRIMARY KEY, FlagCategoryID LONG REFERENCES FlagCategory, Prefix VARCHAR(10),
    [Description] VARCHAR(255), Syntax VARCHAR(50), Example VARCHAR(80), SupportsMultiple YESNO);
INSERT INTO Flag VALUES
    (100, 1, 'NONE', 'No flag of the group is set', '', '', 0),
    (101, 1, 'CM', 'Continuous mail: the node takes mail 24 hours a day', 'CM', 'CM,XA,V34', 0),
    (102, 1, 'MO', 'Mail only: the node takes no human callers', 'MO', 'CM,MO', 0),
    (103, 1, 'LO', 'Listed only: the node takes calls only from nodes in the nodelist', 'LO', 'CM,LO', 0),
    (104, 1, 'MN', 'No compression: mail packets must be sent unarchived', 'MN', 'MO,MN', 0),
    (201, 2, 'V22', 'ITU-T V.22, 1200 bps full duplex', 'V22', 'V22', 0),
    (202, 2, 'V29', 'ITU-T V.29, 9600 bps half duplex', 'V29', 'V29', 0),
    (203, 2, 'V32', 'ITU-T V.32, 9600 bps full duplex', 'V32', 'V32', 0),
    (204, 2, 'V32b', 'ITU-T V.32bis, 14400 bps full duplex', 'V32b', 'V32b,V42b', 0),
    (205, 2, 'V34', 'ITU-T V.34, up to 33600 bps full duplex', 'V34', 'V34,V42b', 0),
    (206, 2, 'V90C', 'ITU-T V.90, analogue (client) side, up to 56000 bps', 'V90C', 'V90C', 0),
    (207, 2, 'V90S', 'ITU-T V.90, digital (server) side, up to 56000 bps', 'V90S', 'V90S', 0),
    (208, 2, 'V32T', 'V.32terbo, 19200 bps full duplex', 'V32T', 'V32T', 0),
    (209, 2, 'VFC', 'V.Fast Class, 28800 bps', 'VFC', 'VFC', 0),
    (210, 2, 'HST', 'US Robotics Courier HST, 9600 bps', 'HST', 'HST', 0),
    (211, 2, 'H14', 'US Robotics HST, up to 14400 bps', 'H14', 'H14', 0),
    (212, 2, 'H16', 'US Robotics HST, up to 16800 bps', 'H16', 'H16,V42b', 0),
    (213, 2, 'X2C', 'US Robotics x2, client side, up to 56000 bps', 'X2C', 'X2C', 0),
    (214, 2, 'X2S', 'US Robotics x2, server side, up to 56000 bps', 'X2S', 'X2S', 0),
    (215, 2, 'ZYX', 'ZyXEL, up to 16800 bps', 'ZYX', 'ZYX', 0),
    (216, 2, 'Z19', 'ZyXEL, up to 19200 bps', 'Z19', 'Z19', 0),
    (217, 2, 'H96', 'Hayes V-series, 9600 bps', 'H96', 'H96', 0),
    (218, 2, 'PEP', 'Packet Ensemble Protocol (Telebit)', 'PEP', 'PEP', 0),
    (219, 2, 'CSP', 'Compucom SpeedModem', 'CSP', 'CSP', 0),
    (301, 3, 'MNP', 'Microcom Networking Protocol error correction', 'MNP', 'V32,MNP', 0),
    (302, 3, 'V42', 'ITU-T V.42 (LAP-M) error correction, falling back to MNP', 'V42', 'V32,V42', 0),
    (303, 3, 'V42b', 'ITU-T V.42bis compression with V.42 error correction', 'V42b', 'V34,V42b', 0),
    (401, 4, 'XA', 'Bark and WaZOO file and update requests', 'XA', 'CM,XA', 0),
    (402, 4, 'XB', 'Bark file and update requests, WaZOO file requests', 'XB', 'XB', 0),
    (403, 4, 'XC', 'Bark file requests, WaZOO file and update requests', 'XC', 'XC', 0),
    (404, 4, 'XP', 'Bark file and update requests', 'XP', 'XP', 0),
    (405, 4, 'XR', 'Bark and WaZOO file requests', 'XR', 'XR', 0),
    (406, 4, 'XW', 'WaZOO file requests', 'XW', 'XW', 0),
    (407, 4, 'XX', 'WaZOO file and update requests', 'XX', 'XX', 0),
    (501, 5, 'GUUCP', 'Gateway between the network''s mail and Internet (UUCP) mail', 'GUUCP', 'CM,GUUCP', 0),
    (601, 6, 'Pound_02', 'Zone 2 mail hour, 02:30-03:30 UTC, Bell 212A calls taken', '#02', '#02', 0),
    (602, 6, 'Pound_08', 'Zone 4 mail hour, 08:00-09:00 UTC, Bell 212A calls taken', '#08', '#08', 0),
    (603, 6, 'Pound_09', 'Zone 1 mail hour, 09:00-10:00 UTC, Bell 212A calls taken', '#09', '#09', 0),
    (604, 6, 'Pound_17', 'Mail hour 17:00-18:00 UTC, Bell 212A calls taken', '#17', '#17', 0),
    (605, 6, 'Bang_02', 'Zone 2 mail hour, 02:30-03:30 UTC, no Bell 212A calls', '!02', '!02', 0),
    (606, 6, 'Bang_08', 'Zone 4 mail hour, 08:00-09:00 UTC, no Bell 212A calls', '!08', '!08', 0),
    (607, 6, 'Bang_09', 'Zone 1 mail hour, 09:00-10:00 UTC, no Bell 212A calls', '!09', '!09', 0),
    (608, 6, 'Bang_17', 'Mail hour 17:00-18:00 UTC, no Bell 212A calls', '!17', '!17', 0),
    (701, 7, 'T', 'Online from x to y (UTC); the letters count half hours: A 00:00, a 00:30, B 01:00 ... x 23:30', 'Txy', 'TJV', 0),
    (801, 8, 'V110L', 'ITU-T V.110, 19200 bps asynchronous', 'V110L', 'V110L', 0),
    (802, 8, 'V110H', 'ITU-T V.110, 38400 bps asynchronous', 'V110H', 'V110H', 0),
    (803, 8, 'V120L', 'ITU-T V.120, 56 kbit/s', 'V120L', 'V120L', 0),
    (804, 8, 'V120H', 'ITU-T V.120, 64 kbit/s', 'V120H', 'V120H', 0),
    (805, 8, 'X75', 'ITU-T X.75 on a 64 kbit/s B channel', 'X75', 'X75', 0),
    (806, 8, 'ISDN', 'Other ISDN protocols', 'ISDN', 'ISDN', 0),
    (901, 9, 'INO4', 'The node''s Internet host has no IPv4 address (IPv6 only)', 'INO4', 'IBN,INO4', 0),
    (902, 9, 'ICM', 'Internet continuous mail: Internet sessions 24 hours a day', 'ICM', 'IBN,ICM', 0),
    (903, 9, 'IBN', 'BinkP over TCP/IP, port 24554 unless given', 'IBN[:host][:port]', 'IBN:fido.example.org', 1),
    (904, 9, 'IFC', 'EMSI over TCP/IP (ifcico), port 60179 unless given', 'IFC[:host][:port]', 'IFC:fido.example.org', 1),
    (905, 9, 'IFT', 'FTP, port 21 unless given', 'IFT[:host][:port]', 'IFT:ftp.example.org', 1),
    (906, 9, 'ITN', 'Telnet, port 23 unless given', 'ITN[:host][:port]', 'ITN:fido.example.org:2323', 1),
    (907, 9, 'IVM', 'VModem, port 3141 unless given', 'IVM[:host][:port]', 'IVM', 1),
    (908, 9, 'IP', 'Another Internet protocol at the host given', 'IP[:host][:port]', 'IP:192.0.2.1', 1),
    (909, 9, 'INA', 'The Internet host that the other I flags of the node use by default', 'INA:host', 'INA:fido.example.org', 0),
    (910, 9, 'ITX', 'Mail by e-mail, sent with TransX', 'ITX[:address]', 'ITX:fido@example.org', 0),
    (911, 9, 'IUC', 'Mail by e-mail, as uuencoded attachments', 'IUC[:address]', 'IUC:fido@example.org', 0),
    (912, 9, 'IMI', 'Mail by e-mail, as MIME attachments', 'IMI[:address]', 'IMI:fido@example.org', 0),
    (913, 9, 'ISE', 'Mail by e-mail, sent with SEAT', 'ISE[:address]', 'ISE:fido@example.org', 0),
    (914, 9, 'EVY', 'Electronic voice mail address', 'EVY[:address]', 'EVY:voice@example.org', 0),
    (915, 9, 'EMA', 'Electronic mail address', 'EMA[:address]', 'EMA:sysop@example.org', 0),
    (916, 9, 'IEM', 'E-mail address for mail by e-mail, whatever the method', 'IEM[:address]', 'IEM:fido@example.org', 0),
    (1001, 10, 'PING', 'Answers PING and trace requests sent to it as netmail', 'PING', 'CM,IBN,PING', 0),
    (1100, 11, 'U', 'The user flags follow', 'U,flag[,flag...]', 'U,NEC', 0),
    (1101, 11, 'ZEC', 'Zone echomail coordinator', 'U,ZEC', 'U,ZEC', 0),
    (1102, 11, 'REC', 'Region echomail coordinator', 'U,REC', 'U,REC', 0),
    (1103, 11, 'NEC', 'Net echomail coordinator', 'U,NEC', 'U,NEC', 0),
    (1104, 11, 'NC', 'Net coordinator', 'U,NC', 'U,NC', 0),
    (1105, 11, 'SDS', 'Node of the software distribution system', 'U,SDS', 'U,SDS', 0),
    (1106, 11, 'SMH', 'Secure mail hub', 'U,SMH', 'U,SMH', 0),
    (1107, 11, 'RPK', 'Region pointlist keeper', 'U,RPK', 'U,RPK', 0),
    (1108, 11, 'NPK', 'Net pointlist keeper', 'U,NPK', 'U,NPK', 0),
    (1109, 11, 'ENC', 'Takes encrypted mail', 'U,ENC', 'U,ENC', 0),
    (1110, 11, 'CDP', 'User flag CDP of the zone''s user flag registry', 'U,CDP', 'U,CDP', 0);

-- Read by position: FlagID, FlagCategoryID, CategoryName, Prefix, Description, Syntax, Example, SupportsMultiple.
CREATE VIEW FlagView AS SELECT f.FlagID, f.FlagCategoryID, c.CategoryName, f.Prefix, f.[Description], f.Syntax,
    f.Example, f.SupportsMultiple FROM Flag f INNER JOIN FlagCategory c ON c.FlagCategoryID = f.FlagCategoryID;
