/*
 * Opens the library whose base name is the first argument and prints one tab-separated line per
 * entry: name, formula, CAS number, weight, then each mass list row as a colon-joined pair. The
 * first failing call ends the loop, and its error goes to standard error with exit code 1.
 */
namespace ListLibrary
{
	using System;
	using AMPRIVATELIBRARYLib;
	using AxAMPRIVATELIBRARYLib;

	public static class Program
	{
		public static int Main(string[] args)
		{
			AxAmPrivateLibrary library = new AxAmPrivateLibrary();
			// Attach has to come first, because calls on an unattached control throw.
			ActiveXSite.Attach(library);
			string baseName = args[0], name = null, formula = null, message = null;
			int count = 0, cas = 0, weight = 0, number = 0;
			object list = null;
			bool read = library.Open(ref baseName) && library.GetEntriesNumber(ref count);
			for (int i = 0; read && i < count; i++)
			{
				read = library.GetName(i, ref name) && library.GetFormula(i, ref formula) && library.GetCASNumber(i, ref cas) && library.GetMolecularWeight(i, ref weight) && library.GetMassList(i, ref list);
				if (read)
				{
					int[,] masses = (int[,])list;
					Console.Write(name + "\t" + formula + "\t" + cas + "\t" + weight + "\t");
					for (int j = 0; j < masses.GetLength(0); j++)
					{
						Console.Write(" " + masses[j, 0] + ":" + masses[j, 1]);
					}
					Console.WriteLine();
				}
			}
			if (!read)
			{
				library.GetLastError(ref number, ref message);
				Console.Error.WriteLine(number + ": " + message);
				return 1;
			}
			library.Close();
			return 0;
		}
	}
}
