/*
 * Round-trips a CSV: loads args[0] in the encoding named by args[2], copies each row into a
 * ListView, turns the view back into text, writes it to args[1] and prints it.
 */
using System;
using System.Text;
using System.Windows.Forms;

class Program
{
	// 使い方: Example.exe IN.csv OUT.csv ENCODING-NAME
	static void Main(string[] args)
	{
		CsvMatrix csv = new CsvMatrix(args[0], Encoding.GetEncoding(args[2]));
		ListView listview = new ListView();
		for(int j = 0; j < csv.row; j++){
			// Column 0 becomes the item text and the remaining columns become its subitems.
			ListViewItem item = new ListViewItem(csv.matrix[j,0]);
			for(int i = 1; i < csv.col; i++){
				item.SubItems.Add(csv.matrix[j,i]);
			}
			listview.Items.Add(item);
		}
		string text = new listtocsv().listcsv(listview);
		new writecsv().WriteText_A(args[1], args[2], text);
		Console.Write(text);
	}
}
