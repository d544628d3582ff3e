/*
 * Builds CSV text from a ListView, with one line per item and that item's subitem texts joined by
 * commas.
 */
using System;
using System.Windows.Forms;

public class listtocsv
{
	/*
	 * ListView情報取得
	 * @param: listview : csv化したいlist
	 * @return: CSV文字列
	 */
	public string listcsv(ListView listview)
	{
			string csv = string.Empty;
			foreach (ListViewItem item in listview.Items) {
				foreach (ListViewItem.ListViewSubItem subitem in item.SubItems) {
					csv =  csv + subitem.Text + ",";
				}
				csv += "\n";
		}
			// Removes the trailing comma before each newline.
			csv = csv.Replace(",\n","\n");
			return csv;
		}

}
