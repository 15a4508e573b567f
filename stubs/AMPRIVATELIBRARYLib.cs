// Stand-in for the control's Windows-only type library and, in AmPrivateLibrary, for the control.
namespace AMPRIVATELIBRARYLib
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Runtime.InteropServices;

	public interface _DAmPrivateLibrary
	{
		bool Open(ref string pbstrLibraryBaseName);
		bool Close();
		bool GetMolecularWeight(int lIndex, ref int plMolecularWeight);
		bool GetEntriesNumber(ref int plEntriesNumber);
		bool GetLastError(ref int pErrorNumber, ref string pbstrErrorMessage);
		bool GetName(int lEntryIndex, ref string pbstrName);
		bool GetFormula(int lEntryIndex, ref string pbstrFormula);
		bool GetCASNumber(int lEntryIndex, ref int plCASNumber);
		bool GetMassList(int lEntryIndex, ref object pvMassList);
	}

	public interface _DAmPrivateLibraryEvents
	{
	}

	[Guid("8b4af71b-65d2-47dc-98ad-59c37f5712d5")]
	public class AmPrivateLibrary : _DAmPrivateLibrary
	{
		private class Entry : Dictionary<string, string>
		{
			public List<int> Peaks = new List<int>();
		}

		private List<Entry> entries;
		private int errorNumber;
		private string errorMessage = "";

		public bool Open(ref string pbstrLibraryBaseName)
		{
			string path = pbstrLibraryBaseName + ".msp";
			List<Entry> read = new List<Entry>();
			Entry entry = null;
			try
			{
				foreach (string line in File.ReadAllLines(path))
				{
					if (line.Trim() == "")
					{
						entry = null;
						continue;
					}
					if (entry == null)
					{
						read.Add(entry = new Entry());
					}
					if (!entry.ContainsKey("Num Peaks"))
					{
						int colon = line.IndexOf(':');
						entry[line.Substring(0, colon)] = line.Substring(colon + 1).Trim();
						continue;
					}
					foreach (string value in line.Split(new[] { ';', ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
					{
						entry.Peaks.Add(int.Parse(value));
					}
				}
			}
			catch (Exception e)
			{
				return Fail(1, "cannot read " + path + ": " + e.Message);
			}
			entries = read;
			return true;
		}
		public bool Close()
		{
			entries = null;
			return true;
		}
		public bool GetMolecularWeight(int lIndex, ref int plMolecularWeight)
		{
			return GetNumber(lIndex, "MW", ref plMolecularWeight);
		}
		public bool GetEntriesNumber(ref int plEntriesNumber)
		{
			if (entries == null)
			{
				return Fail(2, "no library is open");
			}
			plEntriesNumber = entries.Count;
			return true;
		}
		public bool GetLastError(ref int pErrorNumber, ref string pbstrErrorMessage)
		{
			pErrorNumber = errorNumber;
			pbstrErrorMessage = errorMessage;
			return true;
		}
		public bool GetName(int lEntryIndex, ref string pbstrName)
		{
			return GetField(lEntryIndex, "Name", ref pbstrName);
		}
		public bool GetFormula(int lEntryIndex, ref string pbstrFormula)
		{
			return GetField(lEntryIndex, "Formula", ref pbstrFormula);
		}
		public bool GetCASNumber(int lEntryIndex, ref int plCASNumber)
		{
			return GetNumber(lEntryIndex, "CAS#", ref plCASNumber);
		}
		public bool GetMassList(int lEntryIndex, ref object pvMassList)
		{
			string count = null;
			if (!GetField(lEntryIndex, "Num Peaks", ref count))
			{
				return false;
			}
			List<int> peaks = entries[lEntryIndex].Peaks;
			int[,] list = new int[peaks.Count / 2, 2];
			for (int i = 0; i < list.Length; i++)
			{
				list[i / 2, i % 2] = peaks[i];
			}
			pvMassList = list;
			return true;
		}

		private bool GetField(int index, string key, ref string value)
		{
			int count = 0;
			if (!GetEntriesNumber(ref count))
			{
				return false;
			}
			if (index < 0 || index >= count)
			{
				return Fail(3, "no entry " + index);
			}
			if (!entries[index].TryGetValue(key, out value))
			{
				return Fail(4, "entry " + index + " lacks " + key);
			}
			return true;
		}
		private bool GetNumber(int index, string key, ref int value)
		{
			string text = null;
			return GetField(index, key, ref text) && (int.TryParse(text.Replace("-", ""), out value) || Fail(5, key + " of entry " + index + " is no number"));
		}
		private bool Fail(int number, string message)
		{
			errorNumber = number;
			errorMessage = message;
			return false;
		}
	}
}
