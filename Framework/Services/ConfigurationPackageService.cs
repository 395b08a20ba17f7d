/*
 * Packs the chosen Accounting reference tables and the report configuration into a zip file, and
 * unpacks them again. Export fills a DataSet from the Accounting database through OleDb and writes
 * it with its schema as one entry. It then adds the registry export of the filter key, the
 * ReportCfg folder tree and the rules file. Read opens a package and turns what it finds into the
 * choices an import can offer. Import takes such choices back, overwrites the database tables
 * inside one transaction, and writes the files and registry key in place. Tables is the one list
 * that both Export and Import walk, so both handle the tables in the same order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.IO.Compression;
using System.Linq;
using LANDAVEL.Client.EntityModel.Parameters;
using Microsoft.Win32;
using TalneVan;
using TalneVan.Helpers;

namespace LANDAVEL.Client.Framework.Services
{
    /// <summary>
    /// A configuration package (.fcfg, a zip) made by the report tool's "Export configuration" and read by its
    /// "Import configuration" (CfgExportImpotCtl, 004): the chosen reference tables of the Accounting DB (Accounting.xml,
    /// a DataSet with its schema) and the report configurations (the remembered filter choices as ReportFilters.reg,
    /// the saved configurations of ReportCfg, the roll-width rules).
    /// </summary>
    public class ConfigurationPackageService : OLEController
    {
        private const string FiltersKey = @"Software\LANDAVELSoftware\TalneVan\ReportFilters";
        private const string AccountingEntry = "Accounting.xml";
        private const string FiltersEntry = "ReportFilters.reg";
        private const string CfgFolder = "ReportCfg/";

        /// <summary>The Accounting tables the choices name.</summary>
        private static IEnumerable<string> Tables(CfgExportImportParameters parameters)
        {
            // Names come in a fixed order. With Accounting off the list stays empty even if
            // sub-choices are set, and the labor settings choice alone yields three tables.
            var tables = new List<string>();
            if (parameters.Accounting)
            {
                if (parameters.AccountingVendors) tables.Add("Vendor");
                if (parameters.AccountingInventory) tables.Add("MaterialInventory");
                if (parameters.AccountingLaborSettings) tables.AddRange(new[] { "Labor", "FixPrice", "OptionsSettings" });
                if (parameters.AccountingMaterialList) tables.Add("Material");
            }
            return tables;
        }

        /// <summary>Writes the package into ExportPath; its file.</summary>
        public string Export(CfgExportImportParameters parameters)
        {
            string package = Path.Combine(parameters.ExportPath, parameters.ExportFileName ?? string.Format("LANDAVEL_{0:yyyyMMdd_HHmm}.fcfg", DateTime.Now));
            // ZipFile.Open in Create mode fails on an existing file, so an earlier package of the
            // same name is removed first; deleting a missing file does not throw.
            File.Delete(package);
            using (ZipArchive zip = ZipFile.Open(package, ZipArchiveMode.Create))
            {
                var data = new DataSet("Accounting");
                // the Accounting DB only when its tables are asked for (a client without Accounting exports its report configuration)
                if (parameters.Accounting)
                {
                    using (var connection = new OleDbConnection(AccountingConnectionString))
                    {
                        connection.Open();
                        foreach (string table in Tables(parameters))
                        {
                            // the material list: all of it, or only the materials in the inventory
                            string sql = table == "Material" && !parameters.AccountingMaterialListAll ? "select * from Material where Name in (select Name from MaterialInventory)" : "select * from " + table;
                            new OleDbDataAdapter(sql, connection).Fill(data, table);
                        }
                    }
                }
                // If Accounting is set but no table choice is, nothing is filled and no
                // Accounting.xml is written, so Read later reports Accounting as false for this
                // package.
                if (data.Tables.Count > 0)
                {
                    using (Stream entry = zip.CreateEntry(AccountingEntry).Open())
                    {
                        data.WriteXml(entry, XmlWriteMode.WriteSchema);
                    }
                }
                if (parameters.ReportsConfig)
                {
                    // The registry export goes through a temporary file because the zip entry is
                    // copied from a file; the temporary file is deleted right after.
                    string reg = Path.GetTempFileName();
                    RegistryHelper.ExportKey(Registry.CurrentUser, FiltersKey, reg);
                    zip.CreateEntryFromFile(reg, FiltersEntry);
                    File.Delete(reg);
                    foreach (string file in Directory.GetFiles(LANDAVELGlobal.ReportCfgPath, "*", SearchOption.AllDirectories))
                    {
                        // Entry names are relative to ReportCfgPath and use forward slashes: with
                        // ReportCfgPath C:\Cfg, the file C:\Cfg\sub\a.xml gives \sub\a.xml, then
                        // sub\a.xml, then the entry ReportCfg/sub/a.xml.
                        zip.CreateEntryFromFile(file, CfgFolder + file.Substring(LANDAVELGlobal.ReportCfgPath.Length).TrimStart('/', '\\').Replace('\\', '/'));
                    }
                    if (File.Exists(MeasurementsServices.RulesFile))
                    {
                        zip.CreateEntryFromFile(MeasurementsServices.RulesFile, Path.GetFileName(MeasurementsServices.RulesFile));
                    }
                }
            }
            return package;
        }

        /// <summary>What a package holds: the choices an import can offer.</summary>
        public CfgExportImportParameters Read(string package)
        {
            using (ZipArchive zip = ZipFile.OpenRead(package))
            {
                DataSet data = Accounting(zip);
                // A package without Accounting.xml gives a null DataSet, so every table check
                // answers false.
                Func<string, bool> has = table => data != null && data.Tables.Contains(table);
                return new CfgExportImportParameters
                {
                    ImportFilePath = package,
                    Accounting = data != null,
                    AccountingVendors = has("Vendor"),
                    AccountingInventory = has("MaterialInventory"),
                    AccountingLaborSettings = has("Labor"),
                    AccountingMaterialList = has("Material"),
                    AccountingMaterialListAll = has("Material"),
                    ReportsConfig = zip.GetEntry(FiltersEntry) != null
                };
            }
        }

        /// <summary>Replaces the chosen tables and report configurations by those of the package ImportFilePath.</summary>
        public void Import(CfgExportImportParameters parameters)
        {
            using (ZipArchive zip = ZipFile.OpenRead(parameters.ImportFilePath))
            {
                DataSet data = Accounting(zip);
                if (parameters.Accounting)
                {
                    using (var connection = new OleDbConnection(AccountingConnectionString))
                    {
                        connection.Open();
                        OleDbTransaction transaction = connection.BeginTransaction();
                        // Only chosen tables that the package actually holds are replaced; a
                        // chosen table absent from the package keeps its current rows.
                        foreach (DataTable table in Tables(parameters).Where(t => data != null && data.Tables.Contains(t)).Select(t => data.Tables[t]))
                        {
                            // Each table is emptied and then refilled, so rows that are not in the
                            // package are lost. An exception before Commit leaves the transaction
                            // uncommitted.
                            new OleDbCommand("delete from " + table.TableName, connection, transaction).ExecuteNonQuery();
                            string columns = string.Join(", ", table.Columns.Cast<DataColumn>().Select(c => "[" + c.ColumnName + "]"));
                            foreach (DataRow row in table.Rows)
                            {
                                // OleDb binds ? placeholders by position, not by name, so the
                                // parameters below must be added in the same column order as the
                                // column list.
                                var insert = new OleDbCommand(string.Format("insert into {0} ({1}) values ({2})", table.TableName, columns, string.Join(", ", table.Columns.Cast<DataColumn>().Select(c => "?"))), connection, transaction);
                                foreach (DataColumn column in table.Columns)
                                {
                                    insert.Parameters.AddWithValue("@" + column.ColumnName, row[column]);
                                }
                                insert.ExecuteNonQuery();
                            }
                        }
                        transaction.Commit();
                    }
                }
                // Report files and the rules file are restored only when the package holds the
                // filters entry, the same test Read uses for ReportsConfig.
                if (parameters.ReportsConfig && zip.GetEntry(FiltersEntry) != null)
                {
                    string reg = Path.GetTempFileName();
                    zip.GetEntry(FiltersEntry).ExtractToFile(reg, true);
                    RegistryHelper.ImportRegFile(reg);
                    File.Delete(reg);
                    // Entries with an empty Name are folder entries and are skipped; the folders
                    // are created from the file paths instead.
                    foreach (ZipArchiveEntry entry in zip.Entries.Where(e => e.FullName.StartsWith(CfgFolder) && e.Name.Length > 0))
                    {
                        string file = Path.GetFullPath(Path.Combine(LANDAVELGlobal.ReportCfgPath, entry.FullName.Substring(CfgFolder.Length)));
                        // The resolved path must lie under ReportCfgPath, so an entry such as
                        // ReportCfg/../x.xml resolves above it and is skipped. The trailing
                        // separator keeps a sibling folder such as ReportCfgOld from passing the
                        // prefix test.
                        if (!file.StartsWith(Path.GetFullPath(LANDAVELGlobal.ReportCfgPath).TrimEnd('\\', '/') + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase)) continue;
                        Directory.CreateDirectory(Path.GetDirectoryName(file));
                        entry.ExtractToFile(file, true);
                    }
                    ZipArchiveEntry rules = zip.GetEntry(Path.GetFileName(MeasurementsServices.RulesFile));
                    if (rules != null)
                    {
                        rules.ExtractToFile(MeasurementsServices.RulesFile, true);
                    }
                }
            }
        }

        private static DataSet Accounting(ZipArchive zip)
        {
            ZipArchiveEntry entry = zip.GetEntry(AccountingEntry);
            if (entry == null)
            {
                return null;
            }
            var data = new DataSet();
            using (Stream stream = entry.Open())
            {
                // ReadSchema restores the column types that Export wrote, so Import inserts the
                // values with their original types.
                data.ReadXml(stream, XmlReadMode.ReadSchema);
            }
            return data;
        }
    }
}
