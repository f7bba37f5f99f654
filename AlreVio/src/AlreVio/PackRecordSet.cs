using System.Collections.Generic;
using Telranix.PrintArtist.InterOp;

namespace AlreVio
{
	/// <summary>
	/// This class reads the list of installed card packs
	/// from the configuration, and keeps a static reference of it.
	/// </summary>
	internal class PackRecordSet
	{
		#region Static Members

		/// <summary>
		/// Lazily filled on first read of InstalledPackList or HasInstalled and then kept for the
		/// process, so later changes to the configuration are not seen.
		/// </summary>
		private static List<string>       _installedPackList = null;
		private static Dictionary<int, string> _idtomap      = null;
		private static Dictionary<int, int> _idtocount       = null;

		#endregion

		#region Properties

		/// <summary>
		/// Registry list of installed packs.
		/// </summary>
		public static List<string> InstalledPackList
		{
			get
			{
				// The lazy fill has no lock, so two threads reading at once may each build the
				// list.
				if (_installedPackList == null)
					InitializeData();
				return _installedPackList;
			}
		}

		/// <summary>
		/// Returns true if there are any installed packs.
		/// </summary>
		/// <remarks>To be used for optimization puropose only.</remarks>
		public static bool HasInstalled
		{
			get
			{
				if (_installedPackList == null)
					InitializeData();
                // After initialization the list is never null, so an empty or absent configuration
                // value yields false.
                return (InstalledPackList != null && InstalledPackList.Count > 0);
			}
		}

		/// <summary>
		/// Map Key = pack id, Value = pack name.
		/// </summary>
		public static Dictionary<int, string> Id_Name_Map
		{
			get
			{
				// These maps are created empty on demand and are filled only by callers; nothing
				// here reads configuration into them.
				if (_idtomap == null)
					_idtomap = new Dictionary<int, string>();
				return _idtomap;
			}
		}

		/// <summary>
		/// Map Key = pack id, Value = product count
		/// </summary>
		public static Dictionary<int, int> Id_Count_Map
		{
			get
			{
				if (_idtocount == null)
					_idtocount = new Dictionary<int, int>();
				return _idtocount;
			}
		}

		#endregion

		#region Methods

		private static void InitializeData()
		{
			_installedPackList = new List<string>();

			// A null result leaves the list empty rather than null, so it is not read again.
			string[] dataList = ConfigReader.GetConfigStringArray(ConfigReader.CardPacksRegSubKey);

			if (dataList != null)
			{
				foreach (string name in dataList)
				{
					_installedPackList.Add(name);
				}
			}
		}

		#endregion
	}
}
