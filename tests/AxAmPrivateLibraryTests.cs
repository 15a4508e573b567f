/*
 * xUnit tests of the wrapper, run against a two-entry library that the constructor writes to the
 * temp folder before each test. They check that an unattached control throws, that the getters
 * read every field of the second entry, and that failures return false and leave an error for
 * GetLastError.
 */
namespace AxAMPRIVATELIBRARYLib.Tests
{
	using System.IO;
	using System.Windows.Forms;
	using AMPRIVATELIBRARYLib;
	using Xunit;

	public class AxAmPrivateLibraryTests
	{
		private string baseName = Path.Combine(Path.GetTempPath(), "AxAmPrivateLibraryTests");
		private AxAmPrivateLibrary library = new AxAmPrivateLibrary();

		public AxAmPrivateLibraryTests()
		{
			// Values sit in "Key: value" lines up to Num Peaks, and the peak lines after it are
			// split on ';', spaces and newlines alike.
			File.WriteAllText(baseName + ".msp", "Name: Methane\nNum Peaks: 1\n16 100\n\nName: Benzene\nFormula: C6H6\nMW: 78\nCAS#: 71-43-2\nNum Peaks: 3\n51 19; 77 22\n78 100\n");
		}

		[Fact]
		public void NeverAttachedThrows()
		{
			Assert.Throws<AxHost.InvalidActiveXStateException>(() => library.Close());
		}

		[Fact]
		public void ReadsEveryFieldOfAnEntry()
		{
			ActiveXSite.Attach(library);
			string name = baseName, text = null;
			int number = 0;
			object list = null;
			Assert.True(library.Open(ref name));
			Assert.True(library.GetEntriesNumber(ref number));
			Assert.Equal(2, number);
			Assert.True(library.GetName(1, ref text));
			Assert.Equal("Benzene", text);
			Assert.True(library.GetFormula(1, ref text));
			Assert.Equal("C6H6", text);
			Assert.True(library.GetCASNumber(1, ref number));
			// GetNumber removes the dashes before parsing, so 71-43-2 reads as 71432.
			Assert.Equal(71432, number);
			Assert.True(library.GetMolecularWeight(1, ref number));
			Assert.Equal(78, number);
			Assert.True(library.GetMassList(1, ref list));
			Assert.Equal(new[,] { { 51, 19 }, { 77, 22 }, { 78, 100 } }, (int[,])list);
		}

		[Fact]
		public void FailuresReturnFalseAndAreReported()
		{
			ActiveXSite.Attach(library);
			string name = baseName, missing = baseName + "x", text = null;
			int number = 0;
			Assert.False(library.Open(ref missing));
			Assert.True(library.GetLastError(ref number, ref text));
			Assert.NotEqual(0, number);
			Assert.Contains(missing + ".msp", text);
			Assert.True(library.Open(ref name));
			Assert.False(library.GetName(2, ref text));
			Assert.True(library.Close());
			// After Close no library is open, so even entry 0 fails.
			Assert.False(library.GetName(0, ref text));
		}
	}
}
