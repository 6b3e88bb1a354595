using System;
using System.Collections.Generic;
using System.Text;
using System.Data.OleDb;
using System.Configuration;
using System.ComponentModel;
using System.IO;
using System.Collections;

using TalveTor.Logging;
using TalveTor.Fts.Common.Helpers;
using TalveTor.Fts.Common.Types;
using TalveTor.Fts.Nodelist.Enums;
using TalveTor.Fts.Nodelist.Models;

using TalveTor.ViaView.Config;
using TalveTor.ViaView.Models;

namespace TalveTor.ViaView.Helpers
{
    /// <summary>
    /// Manages general system access to the ViaView database and load/save functionality.
    /// </summary>
    public class OleDbHelper
    {
        /// <summary>
        /// Built once in the constructor from the configured template with the database path filled
        /// in; every connection and the compaction source use this same string.
        /// </summary>
        private string connectionString;
        /// <summary>
        /// Receives every exception caught in this class; the methods log and return rather than
        /// rethrow, so callers see failures only through the log and through empty or null results.
        /// </summary>
        private ILogger Logger { get; set; }
        /// <summary>
        /// Full path of ViaView.mdb in the folder of the running executable; set only by the
        /// constructor and used to fill the connection string.
        /// </summary>
        public string DatabaseFileName { get; private set; }

        public OleDbHelper(ILogger logger)
        {
            // A missing ViaViewMDB entry makes the indexer return null, so reading
            // ConnectionString throws and the helper cannot be constructed.
            connectionString = ConfigurationManager.ConnectionStrings["ViaViewMDB"].ConnectionString;
            Logger = logger;
            // Application.ExecutablePath is the path of the running program file, so the database
            // is looked for beside the executable, not in the current working directory.
            DatabaseFileName = Path.Combine(Path.GetDirectoryName( System.Windows.Forms.Application.ExecutablePath ), "ViaView.mdb");
            // String.Format replaces the {0} placeholder in the configured template with
            // DatabaseFileName, which is why DatabaseFileName has to be set first. A template
            // without {0} passes through unchanged, and any brace meant literally in the template
            // would have to be doubled or the format call throws.
            connectionString = String.Format(connectionString, DatabaseFileName);
        }

        /// <summary>
        /// Returns a new, unopened connection. Each caller opens it inside a using block, so the
        /// connection is disposed, and with it closed, even when an exception skips the explicit
        /// Close calls.
        /// </summary>
        public OleDbConnection CreateConnection()
        {
            return new OleDbConnection(this.connectionString);
        }

        /// <summary>
        /// Loads product items from the database.
        /// </summary>
        public void Load(BindingList<ProductItem> products)
        {
            // Clear runs before the try, so the list is emptied even when the query then fails; in
            // that case it stays empty and only the log records why.
            products.Clear();

            try
            {
                using (OleDbConnection conn = CreateConnection())
                {
                    conn.Open();

                    // Columns are read by position, so the reader indices below follow this select
                    // list. Convert.ToString turns a DBNull field into an empty string, while
                    // Convert.ToInt32 on a DBNull ProductID throws, ending the load with only the
                    // rows read before it.
                    OleDbCommand cmd = new OleDbCommand("SELECT ProductID,Code,ProductName,Platform,[Type],Contact,[Address],Assigned,Updated FROM Product", conn);
                    OleDbDataReader reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        products.Add(new ProductItem()
                        {
                            ProductID   = Convert.ToInt32(reader[0]),
                            Code        = Convert.ToString(reader[1]),
                            ProductName = Convert.ToString(reader[2]),
                            Platform    = Convert.ToString(reader[3]),
                            Type        = Convert.ToString(reader[4]),
                            Contact     = Convert.ToString(reader[5]),
                            Address     = Convert.ToString(reader[6]),
                            Assigned    = Convert.ToString(reader[7]),
                            Updated     = Convert.ToString(reader[8])
                        });
                    }

                    // The reader is not in a using block, so this Close, reached only when no
                    // exception occurs, is where it is closed explicitly.
                    reader.Close();
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "OleDbHelper::Load([BindingList<ProductItem>])");
            }
        }

        /// <summary>
        /// Loads network items from the database.
        /// </summary>
        public void Load(BindingList<NetworkItem> networks)
        {
            // A null list returns at once with nothing cleared and nothing logged.
            if (networks == null) return;

            networks.Clear();

            try
            {
                using (OleDbConnection conn = CreateConnection())
                {
                    conn.Open();
                    
                    // Sixteen columns are read by position. The five date columns use as DateTime?
                    // with a DateTime.MinValue fallback, so a DBNull or any non-date value loads
                    // as MinValue instead of throwing; Insert and Update later write whatever
                    // value those properties hold back to the table.
                    OleDbCommand cmd = new OleDbCommand("SELECT NetworkID,NetworkName,[Description],DomainName,IncludeZones,NodeListPath,NodeListName,PointListPath,EchoListPath,FileListPath,CompiledDate,CompiledName,NodelistDT,PointlistDT,EcholistDT,FilelistDT FROM Network", conn);
                    OleDbDataReader reader = cmd.ExecuteReader();
                    
                    while (reader.Read())
                    {
                        networks.Add(new NetworkItem()
                        {
                            NetworkID      = Convert.ToInt32(reader[0]),
                            NetworkName    = Convert.ToString(reader[1]),
                            Description    = Convert.ToString(reader[2]),
                            DomainName     = Convert.ToString(reader[3]),
                            IncludeZones   = Convert.ToString(reader[4]),
                            NodeListPath   = Convert.ToString(reader[5]),
                            NodeListName   = Convert.ToString(reader[6]),
                            PointListPath  = Convert.ToString(reader[7]),
                            EchoListPath   = Convert.ToString(reader[8]),
                            FileListPath   = Convert.ToString(reader[9]),
                            CompiledDate   = reader[10] as DateTime? ?? DateTime.MinValue,
                            CompiledName   = Convert.ToString(reader[11]),
                            NodelistDT     = reader[12] as DateTime? ?? DateTime.MinValue,
                            PointlistDT    = reader[13] as DateTime? ?? DateTime.MinValue,
                            EcholistDT     = reader[14] as DateTime? ?? DateTime.MinValue,
                            FilelistDT     = reader[15] as DateTime? ?? DateTime.MinValue,
                        });
                    }

                    reader.Close();
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "OleDbHelper::Load([BindingList<NetworkItem>])");
            }
        }

        /// <summary>
        /// Loads flag category items from the database.
        /// </summary>
        public void Load(List<FlagCategoryItem> flagCategories)
        {
            // A null list returns at once with nothing logged.
            if (flagCategories == null) return;

            flagCategories.Clear();

            try
            {
                using (OleDbConnection conn = CreateConnection())
                {
                    conn.Open();

                    // Sorting by FlagCategoryID returns the categories in key order; only these
                    // three columns are read, by position.
                    OleDbCommand cmd = new OleDbCommand("SELECT FlagCategoryID,CategoryName,[Description] FROM FlagCategory ORDER BY FlagCategoryID", conn);
                    OleDbDataReader reader = cmd.ExecuteReader();

                    while (reader.Read())
                    {
                        flagCategories.Add(new FlagCategoryItem()
                            {
                                FlagCategoryID = Convert.ToInt32(reader[0]),
                                CategoryName   = Convert.ToString(reader[1]),
                                Description    = Convert.ToString(reader[2]),
                            });
                    }

                    reader.Close();
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "OleDbHelper::Load([List<FlagCategoryItem>])");
            }
        }

        /// <summary>
        /// Loads flag items from the database.
        /// </summary>
        public void Load(List<FlagItem> flags)
        {
            // A null list returns at once with nothing logged.
            if (flags == null) return;

            flags.Clear();

            try
            {
                using (OleDbConnection conn = CreateConnection())
                {
                    conn.Open();

                    // SELECT * means the positions used below depend on the column order of
                    // FlagView in the database, not on this code: it has to yield FlagID,
                    // FlagCategoryID, CategoryName, Prefix, Description, Syntax, Example and
                    // SupportsMultiple in that order. Sorting by category and then flag keeps each
                    // category's flags together and in key order.
                    OleDbCommand cmd = new OleDbCommand("SELECT * FROM FlagView ORDER BY FlagCategoryID,FlagID", conn);
                    OleDbDataReader reader = cmd.ExecuteReader();

                    while (reader.Read())
                    {
                        // Convert.ToBoolean throws on DBNull, so a flag with no SupportsMultiple
                        // value stops the load, leaving only the flags read before it in the list.
                        flags.Add(new FlagItem()
                            {
                                FlagID           = Convert.ToInt32(reader[0]),
                                FlagCategoryID   = Convert.ToInt32(reader[1]),
                                CategoryName     = Convert.ToString(reader[2]),      // [CategoryName]
                                Prefix           = Convert.ToString(reader[3]),      // [Prefix]
                                Description      = Convert.ToString(reader[4]),      // [Description]
                                Syntax           = Convert.ToString(reader[5]),      // [Syntax]
                                Example          = Convert.ToString(reader[6]),      // [Example]
                                SupportsMultiple = Convert.ToBoolean(reader[7])      // [SupportsMultiple]
                            });
                    }

                    reader.Close();
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "OleDbHelper::Load([List<FlagItem>])");
            }
        }

        /// <summary>
        /// Deletes network items from the database.
        /// </summary>
        public void Delete(IEnumerable<NetworkItem> networks)
        {
            // A null sequence returns at once with nothing deleted and nothing logged.
            if (networks == null) return;

            try
            {
                // Rows are removed table by table in this order, so a network's nodelist, extended
                // nodelist, echo and file rows go before the Network row itself.
                string[] tables = new string[] { "Nodelist", "NodelistEx", "Echolist", "Filelist", "Network" };

                using (OleDbConnection conn = CreateConnection())
                {
                    conn.Open();

                    using (OleDbCommand cmd = new OleDbCommand(String.Empty, conn))
                    {
                        // One parameter object serves every statement: only CommandText and the
                        // value change. OLE DB binds the ? placeholder by position, so the
                        // parameter name is not matched against the SQL.
                        OleDbParameter p = cmd.Parameters.Add("NetworkID", OleDbType.Integer);

                        // Tables form the outer loop and networks the inner one, so the networks
                        // sequence is enumerated once per table, five times in all, and has to
                        // yield the same items each time. With two networks this runs ten DELETE
                        // statements.
                        foreach (string tableName in tables)
                        {
                            cmd.CommandText = String.Format("DELETE FROM [{0}] WHERE NetworkID=?", tableName);

                            foreach (NetworkItem network in networks)
                            {
                                p.Value = network.NetworkID;

                                // Each statement runs on its own with no transaction, so an
                                // exception part-way leaves the earlier deletes in place, skips
                                // the rest and is only logged.
                                cmd.Prepare();
                                cmd.ExecuteNonQuery();
                            }
                        }
                    }
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "OleDbHelper::Delete([IEnumerable<NetworkItem>])");
            }
        }

        /// <summary>
        /// Queries the database for a specific address.
        /// </summary>
        /// <param name="address">Address to find.</param>
        /// <returns></returns>
        public LineItemSimple Find(FtsAddress address)
        {
            // Stays null when no row matches or the query throws, so a null return does not tell
            // these two cases apart.
            LineItemSimple lineItem = null;

            try
            {
                // A point number of zero means a node lookup. In that case APoint is left out of
                // the filter, so a row with the same zone, net and node but any point number can
                // match. Any other point is looked up in the point list.
                bool isNode = (address.Point == 0);

                using (OleDbConnection conn = CreateConnection())
                {
                    conn.Open();

                    string query = String.Empty;

                    // Both branches select the same 16 columns in the same order, so the single
                    // row mapping below serves either view; node addresses are searched in
                    // NodelistView and point addresses in PointlistView.
                    if (isNode)
                    {
                        query = String.Format(
                            "SELECT [NodelistID],[NetworkID],[ParentID],[Address],[AZone],[ANet],[ANode],[APoint],[Keyword],[NodeName],[Location],[SysOpName],[PhoneNumber],[BaudRate],[Flags],[KeywordName] " +
                            "FROM [NodelistView] WHERE [AZone]={0} AND [ANet]={1} AND [ANode]={2}", address.Zone, address.Net, address.Node);
                    }
                    else
                    {
                        query = String.Format(
                            "SELECT [NodelistID],[NetworkID],[ParentID],[Address],[AZone],[ANet],[ANode],[APoint],[Keyword],[NodeName],[Location],[SysOpName],[PhoneNumber],[BaudRate],[Flags],[KeywordName] " +
                            "FROM [PointlistView] WHERE [AZone]={0} AND [ANet]={1} AND [ANode]={2} AND [APoint]={3}", address.Zone, address.Net, address.Node, address.Point);
                    }

                    OleDbCommand cmd = new OleDbCommand(query, conn);
                    OleDbDataReader reader = cmd.ExecuteReader();

                    // Only the first row is used. For a node lookup several rows can share zone,
                    // net and node, and with no ORDER BY which one comes first is left to the
                    // database.
                    if (reader.Read())
                    {
                        // Convert.ToUInt16 throws OverflowException for a value below 0 or above
                        // 65535 and InvalidCastException for DBNull; either one lands in the catch
                        // and the method returns null.
                        ushort aZone  = Convert.ToUInt16(reader[4]);
                        ushort aNet   = Convert.ToUInt16(reader[5]);
                        ushort aNode  = Convert.ToUInt16(reader[6]);
                        ushort aPoint = Convert.ToUInt16(reader[7]);

                        // SortableAddress pads each part to four digits so text order matches
                        // numeric order: zone 2, net 250, node 1, point 0 gives
                        // 0002:0250/0001.0000, which sorts before 0002:0250/0010.0000. PadLeft
                        // never truncates, so a part above 9999 keeps all five digits. Keyword is
                        // filled from column 15, KeywordName, not from the numeric Keyword column
                        // at position 8.
                        lineItem = new LineItemSimple()
                        {
                            ReferenceID    = Convert.ToInt32(reader[0]),
                            NetworkID      = Convert.ToInt32(reader[1]),
                            ParentID       = Convert.ToInt32(reader[2]),
                            Address        = Convert.ToString(reader[3]),
                            SortableAddress = String.Format("{0}:{1}/{2}.{3}", Convert.ToString(aZone).PadLeft(4,'0'), Convert.ToString(aNet).PadLeft(4,'0'), Convert.ToString(aNode).PadLeft(4,'0'), Convert.ToString(aPoint).PadLeft(4,'0')),
                            AddressZone    = aZone,
                            AddressNet     = aNet,
                            AddressNode    = aNode,
                            AddressPoint   = aPoint,
                            Keyword        = Convert.ToString(reader[15]), // Keyword Type
                            NodeName       = Convert.ToString(reader[9]),  // Node Name
                            Location       = Convert.ToString(reader[10]), // Location
                            SysOpName      = Convert.ToString(reader[11]), // SysOp Name
                            PhoneNumber    = Convert.ToString(reader[12]), // Phone #
                            BaudRate       = Convert.ToString(reader[13]), // Baud Rate
                            Flags          = Convert.ToString(reader[14])  // Flags                            
                        };
                    }
                    reader.Close();

                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                // The address is handed to the logger as a format argument, so the log line shows
                // which lookup failed.
                Logger.LogError(ex, "OleDbHelper::Find([{0}])", address);
            }

            return lineItem;
        }

        /// <summary>
        /// Queries the database for specific addresses.
        /// </summary>
        /// <param name="addresses">Addresses to find.</param>
        /// <returns></returns>
        public List<LineItemSimple> FindNodes(IEnumerable<FtsAddress> addresses)
        {
            // Created before the try, so the caller always gets a list, which is empty when
            // nothing matches or the query fails.
            List<LineItemSimple> lineItems = new List<LineItemSimple>();

            try
            {
                using (OleDbConnection conn = CreateConnection())
                {
                    conn.Open();

                    StringBuilder condition = new StringBuilder();

                    // Each address becomes an equality test on the Address column, in the format the
                    // import stores (FtsAddress.ToString()), joined with OR.
                    foreach (FtsAddress address in addresses)
                    {
                        if (condition.Length > 0)
                        {
                            condition.Append(" OR ");
                        }
                        // Each address is written as a quoted text literal, so two addresses give
                        // Address='a' OR Address='b', with each address's ToString output in place
                        // of a and b. A null addresses sequence throws inside the try and is only
                        // logged.
                        condition.Append(String.Format("Address='{0}'", address.ToString()));
                    }

                    // With no addresses the WHERE clause is left empty, the provider rejects the
                    // statement, and the error is logged with an empty list returned. Only
                    // NodelistView is searched, so point addresses are matched only against rows
                    // of that view.
                    string query = String.Format(
                        "SELECT [NodelistID],[NetworkID],[ParentID],[Address],[AZone],[ANet],[ANode],[APoint],[Keyword],[NodeName],[Location],[SysOpName],[PhoneNumber],[BaudRate],[Flags],[KeywordName] " +
                        "FROM [NodelistView] WHERE {0}", condition);

                    OleDbCommand cmd = new OleDbCommand(query, conn);
                    OleDbDataReader reader = cmd.ExecuteReader();

                    // Every matching row is added in whatever order the database returns it, since
                    // there is no ORDER BY. An address given twice only repeats an OR term, so it
                    // still yields one row per stored match.
                    while (reader.Read())
                    {
                        // These conversions throw on values outside 0 to 65535 or on DBNull, which
                        // stops the loop and keeps only the rows already added.
                        ushort aZone  = Convert.ToUInt16(reader[4]);
                        ushort aNet   = Convert.ToUInt16(reader[5]);
                        ushort aNode  = Convert.ToUInt16(reader[6]);
                        ushort aPoint = Convert.ToUInt16(reader[7]);

                        lineItems.Add(new LineItemSimple()
                        {
                            ReferenceID    = Convert.ToInt32(reader[0]),
                            NetworkID      = Convert.ToInt32(reader[1]),
                            ParentID       = Convert.ToInt32(reader[2]),
                            Address        = Convert.ToString(reader[3]),
                            SortableAddress = String.Format("{0}:{1}/{2}.{3}", Convert.ToString(aZone).PadLeft(4,'0'), Convert.ToString(aNet).PadLeft(4,'0'), Convert.ToString(aNode).PadLeft(4,'0'), Convert.ToString(aPoint).PadLeft(4,'0')),
                            AddressZone    = aZone,
                            AddressNet     = aNet,
                            AddressNode    = aNode,
                            AddressPoint   = aPoint,
                            Keyword        = Convert.ToString(reader[15]), // Keyword Type
                            NodeName       = Convert.ToString(reader[9]),  // Node Name
                            Location       = Convert.ToString(reader[10]), // Location
                            SysOpName      = Convert.ToString(reader[11]), // SysOp Name
                            PhoneNumber    = Convert.ToString(reader[12]), // Phone #
                            BaudRate       = Convert.ToString(reader[13]), // Baud Rate
                            Flags          = Convert.ToString(reader[14])  // Flags                            
                        });
                    }
                    reader.Close();

                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "OleDbHelper::FindNodes([IEnumerable<FtsAddress>])");
            }

            return lineItems;
        }

        /// <summary>
        /// Loads line items from the database.
        /// </summary>
        public void Load(List<LineItemSimple> lineItems, int networkID, bool fromNodelist)
        {
            // Used only to name the table in the error log line.
            string[] tables = new string[] { "Nodelist", "Pointlist" };

            // Clear runs before the try, so after a failed load the list is empty rather than
            // holding the previous network's lines.
            lineItems.Clear();

            try
            {
                using (OleDbConnection conn = CreateConnection())
                {
                    conn.Open();

                    string query = String.Empty;
                    
                    // fromNodelist selects NodelistView, otherwise PointlistView; both are
                    // filtered by the network's ID, which is formatted into the SQL as a number.
                    if (fromNodelist)
                    {
                        query = String.Format("SELECT * FROM NodelistView WHERE NetworkID={0}", networkID);
                    }
                    else
                    {
                        query = String.Format("SELECT * FROM PointlistView WHERE NetworkID={0}", networkID);
                    }

                    // Rows are ordered only by point number, so all rows with point 0 come first,
                    // then point 1 and so on; within one point number the order is left to the
                    // database. SELECT * relies on each view's columns having the same order as
                    // the 16 columns listed in Find, since the positions below are the same.
                    query += " ORDER BY [APoint]";

                    OleDbCommand cmd = new OleDbCommand(query, conn);
                    OleDbDataReader reader = cmd.ExecuteReader();

                    while (reader.Read())
                    {
                        // A value outside 0 to 65535 or a DBNull throws here and ends the load
                        // with only the rows read so far.
                        ushort aZone  = Convert.ToUInt16(reader[4]);
                        ushort aNet   = Convert.ToUInt16(reader[5]);
                        ushort aNode  = Convert.ToUInt16(reader[6]);
                        ushort aPoint = Convert.ToUInt16(reader[7]);

                        lineItems.Add(new LineItemSimple()
                        {
                            ReferenceID    = Convert.ToInt32(reader[0]),
                            NetworkID      = Convert.ToInt32(reader[1]),
                            ParentID       = Convert.ToInt32(reader[2]),
                            Address        = Convert.ToString(reader[3]),
                            SortableAddress = String.Format("{0}:{1}/{2}.{3}", Convert.ToString(aZone).PadLeft(4,'0'), Convert.ToString(aNet).PadLeft(4,'0'), Convert.ToString(aNode).PadLeft(4,'0'), Convert.ToString(aPoint).PadLeft(4,'0')),
                            AddressZone    = aZone,
                            AddressNet     = aNet,
                            AddressNode    = aNode,
                            AddressPoint   = aPoint,
                            Keyword        = Convert.ToString(reader[15]), // Keyword Type
                            NodeName       = Convert.ToString(reader[9]),  // Node Name
                            Location       = Convert.ToString(reader[10]), // Location
                            SysOpName      = Convert.ToString(reader[11]), // SysOp Name
                            PhoneNumber    = Convert.ToString(reader[12]), // Phone #
                            BaudRate       = Convert.ToString(reader[13]), // Baud Rate
                            Flags          = Convert.ToString(reader[14])  // Flags
                        });
                    }

                    reader.Close();
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                // For networkID 3 loaded from the point list the log label reads
                // OleDbHelper::Load([List<LineItemSimple>, Pointlist=3]).
                Logger.LogError(ex, String.Format("OleDbHelper::Load([List<LineItemSimple>, {0}={1}])", (fromNodelist ? tables[0] : tables[1]), networkID));
            }
        }

        /// <summary>
        /// Loads echo list items from the database.
        /// </summary>
        public void Load(List<EchoListItem> items, int networkID)
        {
            // Cleared before the try, so a failed query leaves the list empty rather than holding
            // old areas.
            items.Clear();

            try
            {
                using (OleDbConnection conn = CreateConnection())
                {
                    conn.Open();

                    // Areas of one network sorted by name; Convert.ToString gives an empty string
                    // for a DBNull description.
                    OleDbCommand cmd = new OleDbCommand(String.Format("SELECT AreaName, [Description] FROM Echolist WHERE NetworkID={0} ORDER BY AreaName", networkID), conn);
                    OleDbDataReader reader = cmd.ExecuteReader();

                    while (reader.Read())
                    {
                        items.Add(new EchoListItem()
                        {
                            AreaName    = Convert.ToString(reader[0]),
                            Description = Convert.ToString(reader[1])
                        });
                    }

                    reader.Close();

                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, String.Format("OleDbHelper::Load([List<EchoListItem>, Echolist={0}])", networkID));
            }
        }

        /// <summary>
        /// Loads file list items from the database.
        /// </summary>
        public void Load(List<FileListItem> items, int networkID)
        {
            // Cleared before the try, so a failed query leaves the list empty rather than holding
            // old areas.
            items.Clear();

            try
            {
                using (OleDbConnection conn = CreateConnection())
                {
                    conn.Open();

                    OleDbCommand cmd = new OleDbCommand(String.Format("SELECT AreaName, AccessLevel, AccessLock, [Description] FROM Filelist WHERE NetworkID={0} ORDER BY AreaName", networkID), conn);
                    OleDbDataReader reader = cmd.ExecuteReader();

                    while (reader.Read())
                    {
                        // AccessLevel uses as int? with a 0 fallback, so DBNull, and any value not
                        // boxed as Int32, load as 0 instead of throwing; the outer Convert.ToInt32
                        // only receives that int.
                        items.Add(new FileListItem()
                        {
                            AreaName    = Convert.ToString(reader[0]),
                            AccessLevel = Convert.ToInt32(reader[1] as int? ?? 0),
                            AccessLock  = Convert.ToString(reader[2]),
                            Description = Convert.ToString(reader[3])
                        });
                    }

                    reader.Close();
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, String.Format("OleDbHelper::Load([List<FileListItem>, Filelist={0}])", networkID));
            }
        }

        /// <summary>
        /// Loads config settings from the database.
        /// </summary>
        public void Load(ConfigSettings settings)
        {
            // Reset runs first, then two defaults are set: AutoImport true and ProductFilePath the
            // executable's folder. They remain only when the table has no row or the query fails;
            // a row read below overwrites them.
            settings.Reset();
            settings.AutoImport = true;
            settings.ProductFilePath = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);

            try
            {
                using (OleDbConnection conn = CreateConnection())
                {
                    conn.Open();

                    // Nineteen columns are read by position; the order here has to match the
                    // indices used below and the column list in Save(ConfigSettings).
                    OleDbCommand cmd = new OleDbCommand("SELECT AutoImport, ProductFilePath, ImportedProductFile, PurgeBeforeImport, StartupPath, ArcUnpackExe, ArcUnpackArgs, ArjUnpackExe, ArjUnpackArgs, LhaUnpackExe, LhaUnpackArgs, PakUnpackExe, PakUnpackArgs, RarUnpackExe, RarUnpackArgs, ZipUnpackExe, ZipUnpackArgs, ZooUnpackExe, ZooUnpackArgs FROM [ConfigSetting]", conn);
                    OleDbDataReader reader = cmd.ExecuteReader();

                    // Only the first row is read; Save(ConfigSettings) deletes every row before
                    // inserting one, so the table holds at most the row that save wrote.
                    if (reader.Read())
                    {
                        // Convert.ToBoolean throws on DBNull, which ends the load with the fields
                        // copied so far kept and the rest left at their reset values.
                        settings.AutoImport             = Convert.ToBoolean(reader[0]);
                        settings.ProductFilePath        = Convert.ToString(reader[1]);
                        settings.ImportedProductFileName= Convert.ToString(reader[2]);
                        settings.PurgeBeforeImport      = Convert.ToBoolean(reader[3]);
                        settings.StartupPath    = Convert.ToString(reader[4]);
                        settings.ArcUnpackExe   = Convert.ToString(reader[5]);
                        settings.ArcUnpackArgs  = Convert.ToString(reader[6]);
                        settings.ArjUnpackExe   = Convert.ToString(reader[7]);
                        settings.ArjUnpackArgs  = Convert.ToString(reader[8]);
                        settings.LhaUnpackExe   = Convert.ToString(reader[9]);
                        settings.LhaUnpackArgs  = Convert.ToString(reader[10]);
                        settings.PakUnpackExe   = Convert.ToString(reader[11]);
                        settings.PakUnpackArgs  = Convert.ToString(reader[12]);
                        settings.RarUnpackExe   = Convert.ToString(reader[13]);
                        settings.RarUnpackArgs  = Convert.ToString(reader[14]);
                        settings.ZipUnpackExe   = Convert.ToString(reader[15]);
                        settings.ZipUnpackArgs  = Convert.ToString(reader[16]);
                        settings.ZooUnpackExe   = Convert.ToString(reader[17]);
                        settings.ZooUnpackArgs  = Convert.ToString(reader[18]);
                    }

                    reader.Close();
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "OleDbHelper::Load([ConfigSettings])");
            }
        }

        /// <summary>
        /// Saves config settings to the database.
        /// </summary>
        public void Save(ConfigSettings settings)
        {
            try
            {
                using (OleDbConnection conn = CreateConnection())
                {
                    conn.Open();

                    // The table is emptied and then given one new row. The two statements are
                    // separate with no transaction, so if the insert fails the table stays empty
                    // and the next Load(ConfigSettings) falls back to its defaults.
                    using (OleDbCommand cmd1 = new OleDbCommand("DELETE FROM [ConfigSetting]", conn))
                    {
                        cmd1.Prepare();
                        cmd1.ExecuteNonQuery();
                    }
                    using (OleDbCommand cmd2 = new OleDbCommand())
                    {
                        cmd2.Connection = conn;
                        cmd2.CommandText = "INSERT INTO [ConfigSetting]([AutoImport], [ProductFilePath], [ImportedProductFile], [PurgeBeforeImport], [StartupPath], [ArcUnpackExe], [ArcUnpackArgs], [ArjUnpackExe], [ArjUnpackArgs], [LhaUnpackExe], [LhaUnpackArgs],[PakUnpackExe], [PakUnpackArgs], [RarUnpackExe], [RarUnpackArgs], [ZipUnpackExe], [ZipUnpackArgs], [ZooUnpackExe], [ZooUnpackArgs]) VALUES (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)";

                        // OLE DB binds ? placeholders by position, so these parameters have to be
                        // added in the same order as the column list in the INSERT; their names
                        // are not matched to columns.
                        OleDbParameter p1 = cmd2.Parameters.Add("AutoImport", OleDbType.Boolean);
                        OleDbParameter p2 = cmd2.Parameters.Add("ProductFilePath", OleDbType.VarChar, 80);
                        OleDbParameter p3 = cmd2.Parameters.Add("ImportedProductFile", OleDbType.VarChar, 25);
                        OleDbParameter p4 = cmd2.Parameters.Add("PurgeBeforeImport", OleDbType.Boolean);
                        OleDbParameter p5 = cmd2.Parameters.Add("StartupPath", OleDbType.VarChar, 80);
                        OleDbParameter p6 = cmd2.Parameters.Add("ArcUnPackExe", OleDbType.VarChar, 80);
                        OleDbParameter p7 = cmd2.Parameters.Add("ArcUnpackArgs", OleDbType.VarChar, 80);
                        OleDbParameter p8 = cmd2.Parameters.Add("ArjUnpackExe", OleDbType.VarChar, 80);
                        OleDbParameter p9 = cmd2.Parameters.Add("ArjUnpackArgs", OleDbType.VarChar, 80);
                        OleDbParameter p10= cmd2.Parameters.Add("LhaUnpackExe", OleDbType.VarChar, 80);
                        OleDbParameter p11= cmd2.Parameters.Add("LhaUnpackArgs", OleDbType.VarChar, 80);
                        OleDbParameter p12= cmd2.Parameters.Add("PakUnpackExe", OleDbType.VarChar, 80);
                        OleDbParameter p13= cmd2.Parameters.Add("PakUnpackArgs", OleDbType.VarChar, 80);
                        OleDbParameter p14= cmd2.Parameters.Add("RarUnpackExe", OleDbType.VarChar, 80);
                        OleDbParameter p15= cmd2.Parameters.Add("RarUnpackArgs", OleDbType.VarChar, 80);
                        OleDbParameter p16= cmd2.Parameters.Add("ZipUnpackExe", OleDbType.VarChar, 80);
                        OleDbParameter p17= cmd2.Parameters.Add("ZipUnpackArgs", OleDbType.VarChar, 80);
                        OleDbParameter p18= cmd2.Parameters.Add("ZooUnpackExe", OleDbType.VarChar, 80);
                        OleDbParameter p19= cmd2.Parameters.Add("ZooUnpackArgs", OleDbType.VarChar, 80);

                        // Values are assigned in the same order as the parameters were added,
                        // which is the order of the 19 columns.
                        p1.Value = settings.AutoImport;
                        p2.Value = settings.ProductFilePath;
                        p3.Value = settings.ImportedProductFileName;
                        p4.Value = settings.PurgeBeforeImport;
                        p5.Value = settings.StartupPath;
                        p6.Value = settings.ArcUnpackExe;
                        p7.Value = settings.ArcUnpackArgs;
                        p8.Value = settings.ArjUnpackExe;
                        p9.Value = settings.ArjUnpackArgs;
                        p10.Value= settings.LhaUnpackExe;
                        p11.Value= settings.LhaUnpackArgs;
                        p12.Value= settings.PakUnpackExe;
                        p13.Value= settings.PakUnpackArgs;
                        p14.Value= settings.RarUnpackExe;
                        p15.Value= settings.RarUnpackArgs;
                        p16.Value= settings.ZipUnpackExe;
                        p17.Value= settings.ZipUnpackArgs;
                        p18.Value= settings.ZooUnpackExe;
                        p19.Value= settings.ZooUnpackArgs;

                        // A single INSERT writes the whole settings row; any failure goes to the
                        // catch and is only logged.
                        cmd2.Prepare();
                        cmd2.ExecuteNonQuery();
                    }

                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "OleDbHelper::Save([ConfigSettings])");
            }
        }

        /// <summary>
        /// Saves product items to the database.
        /// </summary>
        public void Save(IEnumerable<FtsProdItem> products)
        {
            try
            {
                using (OleDbConnection conn = CreateConnection())
                {
                    conn.Open();

                    // DELETE * FROM is the Access form for removing every row, so the product
                    // table is replaced as a whole by the given items.
                    using (OleDbCommand cmd1 = new OleDbCommand("DELETE * FROM [Product]", conn))
                    {
                        cmd1.Prepare();
                        cmd1.ExecuteNonQuery();
                    }
                    using (OleDbCommand cmd2 = new OleDbCommand())
                    {
                        cmd2.Connection = conn;
                        cmd2.CommandText = "INSERT INTO [Product](Code, ProductName, [Platform], [Type], Contact, [Address], Assigned, Updated) VALUES (?,?,?,?,?,?,?,?)";

                        // The eight parameters follow the column order of the INSERT. ProductID is
                        // left out of it, so its value comes from the table itself, not from the
                        // items.
                        OleDbParameter p1 = cmd2.Parameters.Add("Code", OleDbType.VarChar, 10);
                        OleDbParameter p2 = cmd2.Parameters.Add("Name", OleDbType.VarChar, 35);
                        OleDbParameter p3 = cmd2.Parameters.Add("Platform", OleDbType.VarChar, 50);
                        OleDbParameter p4 = cmd2.Parameters.Add("Type", OleDbType.VarChar, 50);
                        OleDbParameter p5 = cmd2.Parameters.Add("Contact", OleDbType.VarChar, 50);
                        OleDbParameter p6 = cmd2.Parameters.Add("Address", OleDbType.VarChar, 50);
                        OleDbParameter p7 = cmd2.Parameters.Add("Assigned", OleDbType.VarChar, 50);
                        OleDbParameter p8 = cmd2.Parameters.Add("Updated", OleDbType.VarChar, 50);

                        // products is enumerated once. An empty sequence leaves the table empty,
                        // and an exception part-way keeps the rows inserted so far, as there is no
                        // transaction.
                        foreach (FtsProdItem product in products)
                        {
                            p1.Value = product.Code;
                            p2.Value = product.Name;
                            p3.Value = product.Platform;
                            p4.Value = product.Type;
                            p5.Value = product.Contact;
                            p6.Value = product.Address;
                            p7.Value = product.Assigned;
                            p8.Value = product.Updated;

                            cmd2.Prepare();
                            cmd2.ExecuteNonQuery();
                        }
                    }

                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "OleDbHelper::Save([IEnumerable<FtsProdItem>])");
            }
        }

        /// <summary>
        /// Saves a network to the database.
        /// </summary>
        /// <param name="networks">Network to insert.</param>
        public void Insert(IEnumerable<NetworkItem> networks)
        {
            try
            {
                using (OleDbConnection conn = CreateConnection())
                {
                    conn.Open();

                    using (OleDbCommand cmd1 = new OleDbCommand())
                    {
                        cmd1.Connection = conn;
                        // NetworkID is not in the column list; the table assigns it and it is read
                        // back after each insert.
                        cmd1.CommandText = "INSERT INTO [Network](NetworkName, [Description], DomainName, IncludeZones, NodeListPath, NodeListName, PointListPath, EchoListPath, FileListPath, CompiledDate, CompiledName, NodelistDT, PointlistDT, EcholistDT, FilelistDT) VALUES (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)";

                        // Fifteen parameters in the order of the column list, because binding is
                        // by position.
                        OleDbParameter p01 = cmd1.Parameters.Add("NetworkName", OleDbType.VarChar, 50);
                        OleDbParameter p02 = cmd1.Parameters.Add("Description", OleDbType.VarChar, 255);
                        OleDbParameter p03 = cmd1.Parameters.Add("DomainName", OleDbType.VarChar, 50);
                        OleDbParameter p04 = cmd1.Parameters.Add("IncludeZones", OleDbType.VarChar, 20);
                        OleDbParameter p05 = cmd1.Parameters.Add("NodeListPath", OleDbType.VarChar, 80);
                        OleDbParameter p06 = cmd1.Parameters.Add("NodeListName", OleDbType.VarChar, 15);
                        OleDbParameter p07 = cmd1.Parameters.Add("PointListPath", OleDbType.VarChar, 80);
                        OleDbParameter p08 = cmd1.Parameters.Add("EchoListPath", OleDbType.VarChar, 80);
                        OleDbParameter p09 = cmd1.Parameters.Add("FileListPath", OleDbType.VarChar, 80);
                        OleDbParameter p10 = cmd1.Parameters.Add("CompiledDate", OleDbType.Date);
                        OleDbParameter p11 = cmd1.Parameters.Add("CompiledName", OleDbType.VarChar, 15);
                        OleDbParameter p12 = cmd1.Parameters.Add("NodelistDT", OleDbType.Date);
                        OleDbParameter p13 = cmd1.Parameters.Add("PointlistDT", OleDbType.Date);
                        OleDbParameter p14 = cmd1.Parameters.Add("EcholistDT", OleDbType.Date);
                        OleDbParameter p15 = cmd1.Parameters.Add("FilelistDT", OleDbType.Date);

                        // @@IDENTITY gives the last autonumber generated on this connection, so it
                        // has to run on the same connection right after each insert. ExecuteScalar
                        // returns the first column of the first row, and if no row came back it
                        // returns null, which Convert.ToInt32 turns into 0.
                        using (OleDbCommand cmd2 = new OleDbCommand("SELECT @@IDENTITY FROM [Network]", conn))
                        {
                            foreach (NetworkItem network in networks)
                            {
                                p01.Value = network.NetworkName;
                                p02.Value = network.Description;
                                p03.Value = network.DomainName;
                                p04.Value = network.IncludeZones;
                                p05.Value = network.NodeListPath;
                                p06.Value = network.NodeListName;
                                p07.Value = network.PointListPath;
                                p08.Value = network.EchoListPath;
                                p09.Value = network.FileListPath;
                                p10.Value = network.CompiledDate;
                                p11.Value = network.CompiledName;
                                p12.Value = network.NodelistDT;
                                p13.Value = network.PointlistDT;
                                p14.Value = network.EcholistDT;
                                p15.Value = network.FilelistDT;

                                cmd1.Prepare();
                                cmd1.ExecuteNonQuery();

                                cmd2.Prepare();
                                // The new key is written back into the caller's NetworkItem, which
                                // is how Save(ConfigSettings, ConfigSettings) gives new networks
                                // their IDs.
                                network.NetworkID = Convert.ToInt32(cmd2.ExecuteScalar());
                            }
                        }
                    }

                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "OleDbHelper::Insert([IEnumerable<NetworkItem>])");
            }
        }

        /// <summary>
        /// Updates networks in the database.
        /// </summary>
        public void Update(IEnumerable<NetworkItem> networks)
        {
            try
            {
                using (OleDbConnection conn = CreateConnection())
                {
                    conn.Open();

                    using (OleDbCommand cmd1 = new OleDbCommand())
                    {
                        cmd1.Connection = conn;
                        // The WHERE placeholder comes last, so p16 for NetworkID is added after
                        // the 15 SET values. An ID with no matching row updates nothing and raises
                        // no error.
                        cmd1.CommandText = "UPDATE [Network] SET NetworkName=?, [Description]=?, DomainName=?, IncludeZones=?, NodeListPath=?, NodeListName=?, PointListPath=?, EchoListPath=?, FileListPath=?, CompiledDate=?, CompiledName=?, NodelistDT=?, PointlistDT=?, EcholistDT=?, FilelistDT=? WHERE NetworkID=?";

                        OleDbParameter p01 = cmd1.Parameters.Add("NetworkName", OleDbType.VarChar, 50);
                        OleDbParameter p02 = cmd1.Parameters.Add("Description", OleDbType.VarChar, 255);
                        OleDbParameter p03 = cmd1.Parameters.Add("DomainName", OleDbType.VarChar, 50);
                        OleDbParameter p04 = cmd1.Parameters.Add("IncludeZones", OleDbType.VarChar, 20);
                        OleDbParameter p05 = cmd1.Parameters.Add("NodeListPath", OleDbType.VarChar, 80);
                        OleDbParameter p06 = cmd1.Parameters.Add("NodeListName", OleDbType.VarChar, 15);
                        OleDbParameter p07 = cmd1.Parameters.Add("PointListPath", OleDbType.VarChar, 80);
                        OleDbParameter p08 = cmd1.Parameters.Add("EchoListPath", OleDbType.VarChar, 80);
                        OleDbParameter p09 = cmd1.Parameters.Add("FileListPath", OleDbType.VarChar, 80);
                        OleDbParameter p10 = cmd1.Parameters.Add("CompiledDate", OleDbType.Date);
                        OleDbParameter p11 = cmd1.Parameters.Add("CompiledName", OleDbType.VarChar, 15);
                        OleDbParameter p12 = cmd1.Parameters.Add("NodelistDT", OleDbType.Date);
                        OleDbParameter p13 = cmd1.Parameters.Add("PointlistDT", OleDbType.Date);
                        OleDbParameter p14 = cmd1.Parameters.Add("EcholistDT", OleDbType.Date);
                        OleDbParameter p15 = cmd1.Parameters.Add("FilelistDT", OleDbType.Date);
                        OleDbParameter p16 = cmd1.Parameters.Add("NetworkID", OleDbType.Integer);

                        // One UPDATE per network, each with all 15 fields; an exception part-way
                        // leaves the earlier networks updated and the rest untouched.
                        foreach (NetworkItem network in networks)
                        {
                            p01.Value = network.NetworkName;
                            p02.Value = network.Description;
                            p03.Value = network.DomainName;
                            p04.Value = network.IncludeZones;
                            p05.Value = network.NodeListPath;
                            p06.Value = network.NodeListName;
                            p07.Value = network.PointListPath;
                            p08.Value = network.EchoListPath;
                            p09.Value = network.FileListPath;
                            p10.Value = network.CompiledDate;
                            p11.Value = network.CompiledName;
                            p12.Value = network.NodelistDT;
                            p13.Value = network.PointlistDT;
                            p14.Value = network.EcholistDT;
                            p15.Value = network.FilelistDT;
                            p16.Value = network.NetworkID;

                            cmd1.Prepare();
                            cmd1.ExecuteNonQuery();
                        }
                    }

                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "OleDbHelper::Update([IEnumerable<NetworkItem>])");
            }
        }

        /// <summary>
        /// Saves network and config information to the database.
        /// </summary>
        public void Save(ConfigSettings original, ConfigSettings workingCopy)
        {
            // Change notifications on the original list are suspended while the reload below
            // clears and refills it; the finally block turns them back on and calls ResetBindings
            // so bound controls refresh once.
            original.Networks.RaiseListChangedEvents = false;
                
            try
            {
                // The settings row is written first, from the working copy.
                Save(workingCopy);

                // A List copy is taken so its Find method can be used in the loop below.
                List<NetworkItem> workingCopyNetworks = new List<NetworkItem>(workingCopy.Networks);

                // Delete all items that no longer exist in the working copy
                List<NetworkItem> delete = new List<NetworkItem>();
                foreach (NetworkItem item in original.Networks)
                {
                    // An original network is kept only if the working copy holds one with the same
                    // positive NetworkID, so networks removed from the working copy, and any
                    // original with ID 0 or below, go to the delete list. Example: original IDs 1,
                    // 2, 3 and working copy IDs 1, 3, 0 delete network 2 only.
                    if (workingCopyNetworks.Find(x => x.NetworkID>0 && x.NetworkID==item.NetworkID) == null)
                    {
                        delete.Add(item);
                    }
                }
                // Delete clears the network's rows from each table it lists and then the Network
                // row.
                if (delete.Count > 0) Delete(delete);

                // Update items that already exist in the database
                delete.Clear();
                foreach (NetworkItem item in workingCopy.Networks)
                {
                    // The same list is reused: cleared and refilled with working-copy networks
                    // that already have a positive ID. It is built before Insert runs, so networks
                    // given an ID by Insert are not updated in the same pass. In the example,
                    // networks 1 and 3 are updated.
                    if (item.NetworkID > 0) delete.Add(item);
                }
                if (delete.Count > 0) Update(delete);

                // Save new items to the database
                delete.Clear();
                foreach (NetworkItem item in workingCopy.Networks)
                {
                    // Networks with ID 0 are new, and Insert assigns their IDs in place; a
                    // negative ID is neither updated nor inserted. In the example, the third
                    // network is inserted.
                    if (item.NetworkID == 0) delete.Add(item);
                }
                if (delete.Count > 0) Insert(delete);

                // Reload the actual instance from the database
                Load(original);
                // Load(original) resets and reloads the settings, and Load(original.Networks)
                // refills the list from the Network table, so the original ends up with what the
                // database holds rather than the working copy's objects.
                Load(original.Networks);
            }
            finally
            {
                // There is no catch in this method, so an exception raised here still reaches the
                // caller, but only after notifications are turned back on and the bindings
                // refreshed.
                original.Networks.RaiseListChangedEvents = true;
                original.Networks.ResetBindings();
            }
        }

        /// <summary>
        /// Saves line items to the database.
        /// </summary>
        public void Save(List<LineItem> items, NetworkItem networkItem)
        {
            try
            {
                // lastNodelistID holds the key of the most recent Zone row and lastPointlistID the
                // key of the most recent Region, Host or Hub row; both start at 0 and carry over
                // from one item to the next across the whole list.
                int lastNodelistID = 0;
                int lastPointlistID = 0;
                int parentID = 0;

                using (OleDbConnection conn = CreateConnection())
                {
                    conn.Open();

                    // Only this network's Nodelist rows are removed before its lines are written
                    // again.
                    using (OleDbCommand cmd1 = new OleDbCommand("DELETE FROM [Nodelist] WHERE NetworkID=?", conn))
                    {
                        cmd1.Parameters.Add("NetworkID", OleDbType.Integer).Value = networkItem.NetworkID;

                        cmd1.Prepare();
                        cmd1.ExecuteNonQuery();
                    }
                    using (OleDbCommand cmd2 = new OleDbCommand())
                    {
                        cmd2.Connection = conn;
                        // Fourteen positional parameters follow, in the order of this column list.
                        cmd2.CommandText = "INSERT INTO [Nodelist](NetworkID, ParentID, [Address], AZone, ANet, ANode, APoint, Keyword, NodeName, Location, SysOpName, PhoneNumber, BaudRate, [Flags]) VALUES (?,?,?,?,?,?,?,?,?,?,?,?,?,?)";

                        OleDbParameter p01 = cmd2.Parameters.Add("NetworkID", OleDbType.Integer);
                        OleDbParameter p02 = cmd2.Parameters.Add("ParentID", OleDbType.Integer);
                        OleDbParameter p03 = cmd2.Parameters.Add("Address", OleDbType.VarChar, 23);
                        OleDbParameter p04 = cmd2.Parameters.Add("AZone", OleDbType.Integer);
                        OleDbParameter p05 = cmd2.Parameters.Add("ANet", OleDbType.Integer);
                        OleDbParameter p06 = cmd2.Parameters.Add("ANode", OleDbType.Integer);
                        OleDbParameter p07 = cmd2.Parameters.Add("APoint", OleDbType.Integer);
                        OleDbParameter p08 = cmd2.Parameters.Add("Keyword", OleDbType.Integer);
                        OleDbParameter p09 = cmd2.Parameters.Add("NodeName", OleDbType.VarChar, 60);
                        OleDbParameter p10 = cmd2.Parameters.Add("Location", OleDbType.VarChar, 60);
                        OleDbParameter p11 = cmd2.Parameters.Add("SysOpName", OleDbType.VarChar, 60);
                        OleDbParameter p12 = cmd2.Parameters.Add("PhoneNumber", OleDbType.VarChar, 60);
                        OleDbParameter p13 = cmd2.Parameters.Add("BaudRate", OleDbType.VarChar, 15);
                        OleDbParameter p14 = cmd2.Parameters.Add("Flags", OleDbType.VarChar, 255);

                        using (OleDbCommand cmd3 = new OleDbCommand("SELECT @@IDENTITY FROM [Network]", conn))
                        {
                            foreach (LineItem item in items)
                            {
                                // A line's parent is chosen before it is inserted: a Zone gets 0,
                                // a Region, Host or Hub gets the last Zone's key, and every other
                                // keyword gets the last Region, Host or Hub's key. Example: Zone
                                // saved as 100, Host saved as 101, then two nodes that both get
                                // parent 101; a later Region gets parent 100. A line listed before
                                // any Region, Host or Hub gets 0.
                                switch (item.Keyword.Value)
                                {
                                    case Keyword.Zone:
                                        parentID = 0;
                                        break;
                                    case Keyword.Region:
                                    case Keyword.Host:
                                    case Keyword.Hub:
                                        parentID = lastNodelistID;
                                        break;
                                    default:
                                        parentID = lastPointlistID;
                                        break;
                                }

                                p01.Value = networkItem.NetworkID;
                                p02.Value = parentID;
                                // Address is stored both as its ToString text and as its four
                                // numeric parts, which the views filter and sort on.
                                p03.Value = item.Address.ToString();
                                p04.Value = item.Address.Zone;
                                p05.Value = item.Address.Net;
                                p06.Value = item.Address.Node;
                                p07.Value = item.Address.Point;
                                // The keyword is stored as its integer value; BaudRate and Flags
                                // are stored as the text their ToString gives.
                                p08.Value = (Int32)item.Keyword.Value;
                                p09.Value = item.NodeName.Value;
                                p10.Value = item.Location.Value;
                                p11.Value = item.SysOpName.Value;
                                p12.Value = item.PhoneNumber.Value;
                                p13.Value = item.BaudRate.Value.ToString();
                                p14.Value = item.Flags.ToString();

                                cmd2.Prepare();
                                cmd2.ExecuteNonQuery();

                                // Keys are read back only for keywords that can become parents, so
                                // other lines skip the extra query. The read follows its own
                                // insert directly because @@IDENTITY reflects only the latest
                                // insert on this connection.
                                switch (item.Keyword.Value)
                                {
                                    case Keyword.Zone:
                                        cmd3.Prepare();
                                        lastNodelistID = Convert.ToInt32(cmd3.ExecuteScalar());
                                        break;
                                    case Keyword.Region:
                                    case Keyword.Host:
                                    case Keyword.Hub:
                                        cmd3.Prepare();
                                        lastPointlistID = Convert.ToInt32(cmd3.ExecuteScalar());
                                        break;
                                }
                            }
                        }
                    }
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "OleDbHelper::Save(Nodelist/Pointlist, [NetworkItem])");
            }
        }

        /// <summary>
        /// Saves NodelistEx line items to the database.
        /// </summary>
        public void Save(List<BossNode> bossNodes, NetworkItem networkItem)
        {
            try
            {
                int parentID = 0;

                using (OleDbConnection conn = CreateConnection())
                {
                    conn.Open();

                    // Replaces every NodelistEx row of this network.
                    using (OleDbCommand cmd1 = new OleDbCommand("DELETE FROM [NodelistEx] WHERE NetworkID=?", conn))
                    {
                        cmd1.Parameters.Add("NetworkID", OleDbType.Integer).Value = networkItem.NetworkID;

                        cmd1.Prepare();
                        cmd1.ExecuteNonQuery();
                    }
                    using (OleDbCommand cmd2 = new OleDbCommand())
                    {
                        cmd2.Connection = conn;
                        // Same columns and parameter order as the Nodelist insert in the line-item
                        // save.
                        cmd2.CommandText = "INSERT INTO [NodelistEx](NetworkID, ParentID, [Address], AZone, ANet, ANode, APoint, Keyword, NodeName, Location, SysOpName, PhoneNumber, BaudRate, [Flags]) VALUES (?,?,?,?,?,?,?,?,?,?,?,?,?,?)";

                        OleDbParameter p01 = cmd2.Parameters.Add("NetworkID", OleDbType.Integer);
                        OleDbParameter p02 = cmd2.Parameters.Add("ParentID", OleDbType.Integer);
                        OleDbParameter p03 = cmd2.Parameters.Add("Address", OleDbType.VarChar, 23);
                        OleDbParameter p04 = cmd2.Parameters.Add("AZone", OleDbType.Integer);
                        OleDbParameter p05 = cmd2.Parameters.Add("ANet", OleDbType.Integer);
                        OleDbParameter p06 = cmd2.Parameters.Add("ANode", OleDbType.Integer);
                        OleDbParameter p07 = cmd2.Parameters.Add("APoint", OleDbType.Integer);
                        OleDbParameter p08 = cmd2.Parameters.Add("Keyword", OleDbType.Integer);
                        OleDbParameter p09 = cmd2.Parameters.Add("NodeName", OleDbType.VarChar, 60);
                        OleDbParameter p10 = cmd2.Parameters.Add("Location", OleDbType.VarChar, 60);
                        OleDbParameter p11 = cmd2.Parameters.Add("SysOpName", OleDbType.VarChar, 60);
                        OleDbParameter p12 = cmd2.Parameters.Add("PhoneNumber", OleDbType.VarChar, 60);
                        OleDbParameter p13 = cmd2.Parameters.Add("BaudRate", OleDbType.VarChar, 15);
                        OleDbParameter p14 = cmd2.Parameters.Add("Flags", OleDbType.VarChar, 255);

                        using (OleDbCommand cmd3 = new OleDbCommand("SELECT @@IDENTITY FROM [Network]", conn))
                        {
                            foreach (BossNode bossNode in bossNodes)
                            {
                                // Each BossNode is written first as its own row with ParentID 0,
                                // keyword Boss and empty text fields. Its new key then becomes the
                                // ParentID of every line in bossNode.Items, written right after
                                // it. Example: a boss saved as 500 with three items gives three
                                // rows with ParentID 500.
                                p01.Value = networkItem.NetworkID;
                                p02.Value = 0;
                                p03.Value = bossNode.Address.ToString();
                                p04.Value = bossNode.Address.Zone;
                                p05.Value = bossNode.Address.Net;
                                p06.Value = bossNode.Address.Node;
                                p07.Value = bossNode.Address.Point;
                                p08.Value = (Int32)Keyword.Boss;
                                p09.Value = String.Empty;
                                p10.Value = String.Empty;
                                p11.Value = String.Empty;
                                p12.Value = String.Empty;
                                p13.Value = String.Empty;
                                p14.Value = String.Empty;

                                cmd2.Prepare();
                                cmd2.ExecuteNonQuery();

                                // The boss key is read right after the boss insert and before any
                                // item insert, because each later insert replaces the value
                                // @@IDENTITY returns.
                                cmd3.Prepare();
                                parentID = Convert.ToInt32(cmd3.ExecuteScalar());

                                foreach (LineItem lineItem in bossNode.Items)
                                {
                                    p01.Value = networkItem.NetworkID;
                                    p02.Value = parentID;
                                    p03.Value = lineItem.Address.ToString();
                                    p04.Value = lineItem.Address.Zone;
                                    p05.Value = lineItem.Address.Net;
                                    p06.Value = lineItem.Address.Node;
                                    p07.Value = lineItem.Address.Point;
                                    p08.Value = (Int32)lineItem.Keyword.Value;
                                    p09.Value = lineItem.NodeName.Value;
                                    p10.Value = lineItem.Location.Value;
                                    p11.Value = lineItem.SysOpName.Value;
                                    p12.Value = lineItem.PhoneNumber.Value;
                                    p13.Value = lineItem.BaudRate.Value.ToString();
                                    p14.Value = lineItem.Flags.ToString();

                                    cmd2.Prepare();
                                    cmd2.ExecuteNonQuery();
                                }
                            }
                        }
                    }
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "OleDbHelper::Save(NodelistEx, [NetworkItem])");
            }
        }

        /// <summary>
        /// Saves echo list items to the database.
        /// </summary>
        public void Save(List<EchoListItem> items, NetworkItem networkItem)
        {
            try
            {
                using (OleDbConnection conn = CreateConnection())
                {
                    conn.Open();

                    // This network's echo areas are deleted and the given list written in their
                    // place, so an empty list leaves the network with none.
                    using (OleDbCommand cmd1 = new OleDbCommand("DELETE FROM [Echolist] WHERE NetworkID=?", conn))
                    {
                        cmd1.Parameters.Add("NetworkID", OleDbType.Integer).Value = networkItem.NetworkID;

                        cmd1.Prepare();
                        cmd1.ExecuteNonQuery();
                    }
                    using (OleDbCommand cmd2 = new OleDbCommand())
                    {
                        cmd2.Connection = conn;
                        cmd2.CommandText = "INSERT INTO [Echolist](NetworkID, AreaName, [Description]) VALUES (?,?,?)";

                        OleDbParameter p1 = cmd2.Parameters.Add("NetworkID", OleDbType.Integer);
                        OleDbParameter p2 = cmd2.Parameters.Add("AreaName", OleDbType.VarChar, 50);
                        OleDbParameter p3 = cmd2.Parameters.Add("Description", OleDbType.VarChar, 80);

                        foreach (EchoListItem item in items)
                        {
                            // NetworkID comes from networkItem, not from the item, so every row
                            // written belongs to that network.
                            p1.Value = networkItem.NetworkID;
                            p2.Value = item.AreaName;
                            p3.Value = item.Description;
                    
                            cmd2.Prepare();
                            cmd2.ExecuteNonQuery();
                        }
                    }
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "OleDbHelper::Save([List<EchoListItem>, Echolist])");
            }
        }

        /// <summary>
        /// Saves file list items to the database.
        /// </summary>
        public void Save(List<FileListItem> items, NetworkItem networkItem)
        {
            try
            {
                using (OleDbConnection conn = CreateConnection())
                {
                    conn.Open();

                    // This network's file areas are deleted and the given list written in their
                    // place, so an empty list leaves the network with none.
                    using (OleDbCommand cmd1 = new OleDbCommand("DELETE FROM [Filelist] WHERE NetworkID=?", conn))
                    {
                        cmd1.Parameters.Add("NetworkID", OleDbType.Integer).Value = networkItem.NetworkID;

                        cmd1.Prepare();
                        cmd1.ExecuteNonQuery();
                    }
                    using (OleDbCommand cmd2 = new OleDbCommand())
                    {
                        cmd2.Connection = conn;
                        cmd2.CommandText = "INSERT INTO [Filelist](NetworkID, AreaName, AccessLevel, AccessLock, [Description]) VALUES (?,?,?,?,?)";

                        OleDbParameter p1 = cmd2.Parameters.Add("NetworkID", OleDbType.Integer);
                        OleDbParameter p2 = cmd2.Parameters.Add("AreaName", OleDbType.VarChar, 50);
                        OleDbParameter p3 = cmd2.Parameters.Add("AccessLevel", OleDbType.Integer);
                        OleDbParameter p4 = cmd2.Parameters.Add("AccessLock", OleDbType.VarChar, 40);
                        OleDbParameter p5 = cmd2.Parameters.Add("Description", OleDbType.VarChar, 80);

                        foreach (FileListItem item in items)
                        {
                            // NetworkID comes from networkItem for every row; AccessLevel is
                            // written as an integer, matching how Load reads it back.
                            p1.Value = networkItem.NetworkID;
                            p2.Value = item.AreaName;
                            p3.Value = item.AccessLevel;
                            p4.Value = item.AccessLock;
                            p5.Value = item.Description;

                            cmd2.Prepare();
                            cmd2.ExecuteNonQuery();
                        }
                    }

                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "OleDbHelper::Save([List<FileListItem>, Filelist])");
            }
        }

        /// <summary>
        /// Compacts the Access database into a temporary database,
        /// deletes the original database and renames the temporary
        /// database to the original name.
        /// </summary>
        public void CompactAccessDB(string fileName, string tempPath)
        {
            // The compacted copy is written under tempPath with a fixed file name and then moved
            // over fileName.
            string targetFileName = Path.Combine(tempPath, "003.mdb");

            // The Jet engine (JRO.JetEngine) does the compaction. Mono has no COM, so the class is
            // created directly rather than from its ProgID.
            object jetEngine       = Activator.CreateInstance(typeof(JRO.JetEngine));
            // The source is connectionString, which names DatabaseFileName, while fileName is what
            // gets deleted and replaced, so for the compacted copy to replace the same database
            // fileName has to be DatabaseFileName. Engine Type=5 selects the Jet 4.0 file format
            // for the new database.
            object[] parameters  = new object[] {connectionString, String.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Jet OLEDB:Engine Type=5", targetFileName)};

            // The engine is late-bound through reflection. CompactDatabase takes the live
            // connection string and a Jet 4.0 target string, in that order.
            jetEngine.GetType().InvokeMember("CompactDatabase", System.Reflection.BindingFlags.InvokeMethod, null, jetEngine, parameters);

            // The delete comes first because File.Move throws when the destination already exists.
            // If the move then fails, fileName is already gone and the compacted file stays under
            // tempPath.
            File.Delete(fileName);
            File.Move(targetFileName, fileName);

            // A COM engine is released explicitly so its reference count drops now rather than
            // at some later garbage collection. This method has no try/finally, so an exception
            // above skips the release and propagates to the caller.
            if (System.Runtime.InteropServices.Marshal.IsComObject(jetEngine)) System.Runtime.InteropServices.Marshal.ReleaseComObject(jetEngine);
            
            // Clearing the local drops the last managed reference to the engine once it has been
            // released.
            jetEngine = null;
        }
    }
}
