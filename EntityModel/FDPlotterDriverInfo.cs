/*
 * Serializable plotter driver settings: a model name, an alias, and three string-keyed
 * dictionaries of raw configuration values. The constructor creates the dictionaries empty.
 * FriendlyList turns selected values into display pairs.
 */
using System;
using System.Collections.Generic;
using LANDAVEL.Client.EntityModel.Enum;

namespace LANDAVEL.Client.EntityModel
{
	[Serializable]
	public class FDPlotterDriverInfo : LANDAVELBaseInfo
	{
		public string ModelName { get; set; }
		public string Alias { get; set; }
		public Dictionary<string, object> General { get; set; }
		public Dictionary<string, object> CfgP1284 { get; set; }
		public Dictionary<string, object> CfgPortSerie { get; set; }

		public FDPlotterDriverInfo() : base()
		{
			General = new Dictionary<string, object>();
			CfgP1284 = new Dictionary<string, object>();
			CfgPortSerie = new Dictionary<string, object>();
		}

		/// <summary>
		/// Model is added first, then Alias if it is non-empty. Port is added when General has
		/// PortConexio, whose value is converted to an int and cast to FDPlotterPort. Vendor and
		/// device IDs follow only when that port is USB. An undefined number prints as digits, and
		/// Convert.ToInt32 throws on non-numeric text.
		/// </summary>
		public Dictionary<string, string> FriendlyList()
		{
			var items = new Dictionary<string, string> { { "Model", ModelName } };
			if (!string.IsNullOrEmpty(Alias))
			{
				items.Add("Alias", Alias);
			}

			// UNKNOWN stays in place when PortConexio is absent, which also keeps the USB branch
			// from running.
			var port = FDPlotterPort.UNKNOWN;
			if (General.ContainsKey("PortConexio"))
			{
				port = (FDPlotterPort)Convert.ToInt32(General["PortConexio"]);
				items.Add("Port", port.ToString());
			}

			if (port == FDPlotterPort.USB)
			{
				// A stored null value under either key makes ToString throw.
				if (General.ContainsKey("UsbVendorID")) items.Add("Vendor ID", General["UsbVendorID"].ToString());
				if (General.ContainsKey("UsbProductID")) items.Add("Device ID", General["UsbProductID"].ToString());
			}

			return items;
		}
	}
}
