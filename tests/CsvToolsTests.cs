/*
 * Tests CsvMatrix, listtocsv and writecsv with xUnit. Each test runs in a fresh random temp
 * directory that the constructor creates and Dispose deletes with its contents. Input files are
 * written in Shift_JIS, so Encoding.GetEncoding must be able to resolve that name.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

public class CsvToolsTests : IDisposable
{
	string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
	Encoding sjis = Encoding.GetEncoding("shift_jis");

	public CsvToolsTests()
	{
		Directory.CreateDirectory(dir);
	}

	public void Dispose()
	{
		Directory.Delete(dir, true);
	}

	CsvMatrix Load(string text)
	{
		string path = Path.Combine(dir, "in.csv");
		File.WriteAllText(path, text, sjis);
		return new CsvMatrix(path, sjis);
	}

	[Fact]
	public void CsvMatrixLoadsShiftJisPaddedToWidestRow()
	{
		// Rows of 2, 3 and 1 fields give a 3x3 matrix, with short rows padded by empty strings.
		// The trailing newline adds no fourth row.
		CsvMatrix csv = Load("名前,年齢\n山田,30,東京\n鈴木\n");
		Assert.Equal(3, csv.row);
		Assert.Equal(3, csv.col);
		Assert.Equal(new string[,] { { "名前", "年齢", "" }, { "山田", "30", "東京" }, { "鈴木", "", "" } }, csv.matrix);
	}

	[Fact]
	public void CsvMatrixDropsQuotesOnlyFromFieldsStartingWithOne()
	{
		// Only a leading quote triggers stripping: 'abc loses its quote, 'abc' loses both, and x'y
		// stays as it is.
		CsvMatrix csv = Load("'abc,'abc',x'y\n");
		Assert.Equal(new string[,] { { "abc", "abc", "x'y" } }, csv.matrix);
	}

	[Fact]
	public void CsvMatrixThrowsOnMissingFile()
	{
		Assert.Throws<FileNotFoundException>(() => new CsvMatrix(Path.Combine(dir, "none.csv"), sjis));
	}

	[Fact]
	public void ListcsvJoinsSubitemsOnePerLineOnEveryCall()
	{
		ListView listview = new ListView();
		listview.Items.Add(new ListViewItem(new[] { "a", "" }));
		listview.Items.Add(new ListViewItem(new[] { "c", "d" }));
		listtocsv list = new listtocsv();
		Assert.Equal("a,\nc,d\n", list.listcsv(listview));
		// The second call must give the same text, so output does not build up across calls.
		Assert.Equal("a,\nc,d\n", list.listcsv(listview));
	}

	[Fact]
	public void WriteTextOverwritesInNamedEncoding()
	{
		string path = Path.Combine(dir, "out.csv");
		new writecsv().WriteText_A(path, "shift_jis", "山田,30\n鈴木,40\n");
		new writecsv().WriteText_A(path, "shift_jis", "東京");
		Assert.Equal(sjis.GetBytes("東京"), File.ReadAllBytes(path));
	}

	[Fact]
	public void WriteTextWritesNoBomOnlyForExactNames()
	{
		string path = Path.Combine(dir, "out.csv");
		// Names are matched by case here. UTF-8 writes no BOM, utf-8 writes EF BB BF first, and
		// UNICODE writes UTF-16 little-endian with no BOM.
		new writecsv().WriteText_A(path, "UTF-8", "a");
		Assert.Equal(new byte[] { 0x61 }, File.ReadAllBytes(path));
		new writecsv().WriteText_A(path, "utf-8", "a");
		Assert.Equal(new byte[] { 0xEF, 0xBB, 0xBF, 0x61 }, File.ReadAllBytes(path));
		new writecsv().WriteText_A(path, "UNICODE", "a");
		Assert.Equal(new byte[] { 0x61, 0x00 }, File.ReadAllBytes(path));
	}

	[Fact]
	public void WriteTextThrowsOnUnknownEncodingAndLeavesNoFile()
	{
		string path = Path.Combine(dir, "out.csv");
		Assert.ThrowsAny<ArgumentException>(() => new writecsv().WriteText_A(path, "no-such-encoding", "a"));
		// The encoding name is resolved before any file is created, so a bad name leaves nothing
		// on disk.
		Assert.False(File.Exists(path));
	}
}
