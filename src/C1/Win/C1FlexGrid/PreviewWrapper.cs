/*
 * Renders a C1PrintDocument for a stored info object and sends it to a preview dialog, a print
 * manager or an exporter. Each path first generates the document. While it generates, a rendering
 * progress message is shown when the info object's type derives from C1FlexGridPrintable. Static
 * helpers cache the registered export providers and build file-dialog filter strings from them.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;

using C1.C1Preview;
using C1.C1Preview.Export;

namespace C1.Win.C1FlexGrid
{
	internal class PreviewWrapper
	{
		#region object model

		object _info = null;

		// construction
		public PreviewWrapper(object info)
		{
			_info = info;
		}

		// preview doc using C1PrintPreview controls
		public void Preview(C1PrintDocument doc)
		{
			if (_info.GetType().IsSubclassOf(typeof(C1FlexGridPrintable)))
			{
				((C1FlexGridPrintable)_info).SetProgressText("Rendering document");
			}
			doc.Generate();
			if (_info.GetType().IsSubclassOf(typeof(C1FlexGridPrintable)))
			{
				((C1FlexGridPrintable)_info).SetProgressText("");
			}
			C1.Win.C1Preview.C1PrintPreviewControl pv = new C1.Win.C1Preview.C1PrintPreviewControl();
			// The preview control is parented to the form so it fills the dialog. The form is
			// disposed at the end of the using block, after the modal ShowDialog returns.
			using (PreviewForm frm = new PreviewForm(_info))
			{
				pv.Dock = DockStyle.Fill;
				pv.Parent = frm;
				pv.Document = doc;
				if (_info.GetType().IsSubclassOf(typeof(C1FlexGridPrintable)))
				{
					((C1FlexGridPrintable)_info).SetProgressText("");
				}
				frm.ShowDialog();
			}
		}

		// print a document using C1PrintManager
		public void Print(C1PrintDocument doc)
		{
			if (_info.GetType().IsSubclassOf(typeof(C1FlexGridPrintable)))
			{
				((C1FlexGridPrintable)_info).SetProgressText("Rendering document");
			}
			doc.Generate();
			if (_info.GetType().IsSubclassOf(typeof(C1FlexGridPrintable)))
			{
				((C1FlexGridPrintable)_info).SetProgressText("");
			}
			C1PrintManager pm = new C1PrintManager();
			pm.Document = doc;
			pm.Print((PrinterSettings)null);
		}

		// export a document using specified exporter
		public void Export(C1PrintDocument doc, Exporter exporter, string filename)
		{
			if (_info.GetType().IsSubclassOf(typeof(C1FlexGridPrintable)))
			{
				((C1FlexGridPrintable)_info).SetProgressText("Rendering document");
			}
			doc.Generate();
			if (_info.GetType().IsSubclassOf(typeof(C1FlexGridPrintable)))
			{
				((C1FlexGridPrintable)_info).SetProgressText("");
			}
			exporter.Document = doc;
			exporter.ShowOptions = false;
			exporter.Export(filename);
		}
		#endregion

		#region internal
		// Get a list of available providers and build the filter string
		static ExportProvider[] _availableProviders = null;
		static string _exportFilter = string.Empty;
		/// <summary>
		/// Builds the filter once and caches it in _exportFilter. For example, providers named A
		/// with extension a and B with extension b give "A (*.a)|*.a|B (*.b)|*.b". If no providers
		/// can be loaded, an empty string is returned and the build is tried again on the next
		/// call.
		/// </summary>
		public static string ExportFilter()
		{
			if (_exportFilter == string.Empty)
			{
				if (_availableProviders == null && GetExportProviders() == null) return _exportFilter;
				for (int i = 0; i < _availableProviders.Length; i++)
				{
					_exportFilter += _availableProviders[i].FormatName +
						" (*." + _availableProviders[i].DefaultExtension + ")|*." +
						_availableProviders[i].DefaultExtension;
					if (i < _availableProviders.Length - 1) _exportFilter += "|";
				}
			}
			return _exportFilter;
		}
		/// <summary>
		/// Uses the same format as the cached overload but for the given array, built fresh on each
		/// call. An empty array yields an empty string.
		/// </summary>
		public static string ExportFilter(ExportProvider[] availableProviders)
		{
			string ret = string.Empty;
			for (int i = 0; i < availableProviders.Length; i++)
			{
				ret += availableProviders[i].FormatName +
					" (*." + availableProviders[i].DefaultExtension + ")|*." +
					availableProviders[i].DefaultExtension;
				if (i < availableProviders.Length - 1) ret += "|";
			}
			return ret;
		}
		/// <summary>
		/// Copies the registered providers into a static array the first time they are available.
		/// While RegisteredProviders is null, null is returned and later calls try again.
		/// </summary>
		public static ExportProvider[] GetExportProviders()
		{
			if (_availableProviders == null)
			{
				ExportProviders ep = ExportProviders.RegisteredProviders;
				if (ep != null)
				{
					_availableProviders = new ExportProvider[ep.Count];
					for (int i = 0; i < ep.Count; i++)
					{
						_availableProviders[i] = ep[i];
					}
				}
			}
			return _availableProviders;
		}
		/// <summary>
		/// Returns the providers that have a non-negative PreferredOrdinal and whose default
		/// extension matches formatExt ignoring case. When formatExt is null, it returns all such
		/// providers, keeping registration order.
		/// </summary>
		public static ExportProvider[] GetExportProviders(string formatExt)
		{
			if (_availableProviders == null && GetExportProviders() == null) return new ExportProvider[0];
			int count = 0;
			for (int i = 0; i < _availableProviders.Length; i++)
			{
				if (_availableProviders[i].PreferredOrdinal >= 0)
				{
					string ext = _availableProviders[i].DefaultExtension;
					if (formatExt == null || ext.ToLower() == formatExt.ToLower())
						count++;
				}
			}
			// The first pass counts the matches so this array can be sized exactly before the
			// second pass fills it.
			ExportProvider[] ret = new ExportProvider[count];
			count = 0;
			for (int i = 0; i < _availableProviders.Length; i++)
			{
				if (_availableProviders[i].PreferredOrdinal >= 0)
				{
					string ext = _availableProviders[i].DefaultExtension;
					if (formatExt == null || ext.ToLower() == formatExt.ToLower())
						ret[count++] = _availableProviders[i];
				}
			}
			return ret;
		}

		#endregion
	}
}
