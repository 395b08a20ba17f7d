/*
 * Serializable holder for export and import settings: boolean section flags, a customer string, an
 * export folder and file name, and an import file path. The export and import path fields have no
 * Browsable attribute, but BrowsableAttribute defaults to true, so property grids still show them.
 */
using System;
using System.ComponentModel;

namespace LANDAVEL.Client.EntityModel.Parameters
{
	[Serializable]
	public class CfgExportImportParameters
	{
		[Browsable(true)]
		public string CustomerInfo {get;set;}
		[Browsable(true)]
		public bool Accounting {get;set;}
        [Browsable(true)]
        public bool AccountingLaborSettings { get; set; }
        [Browsable(true)]
        public bool AccountingVendors { get; set; }
        [Browsable(true)]
        public bool AccountingInventory { get; set; }
        [Browsable(true)]
        public bool AccountingMaterialList { get; set; }
        [Browsable(true)]
        public bool AccountingMaterialListAll { get; set; }
		[Browsable(true)]
		public bool ReportsConfig {get;set;}
		
        //parameters for export
        public string ExportPath { get; set; }
        public string ExportFileName {get;set;}

        //parameters for import
        public string ImportFilePath { get; set; }
	}
}
