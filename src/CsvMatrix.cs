/*
 * Loads a comma-separated text file into a rectangular string grid by reading it twice. The first
 * pass counts lines and finds the widest line's field count. The second pass fills the cells and
 * pads short rows with empty strings.
 */
using System;
using System.Text;
using System.IO;
public class CsvMatrix
{
	public string[,] matrix;
	public int col;
	public int row;
	 /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="csvfile">CSVファイル</param>
    /// <param name="encode">文字エンコーディング</param>
	public CsvMatrix(string csvfile,Encoding encode)
	{
		try{
			int maxnum = 0;
			string line;
			int count = 0;
			string[] token;
			StreamReader sr = new StreamReader(csvfile,encode);
			//１行ずつ、要素数を取る
			while((line = sr.ReadLine()) != null){
				count++;
				token = line.Split(',');
				int elementmax = token.Length;
				if(elementmax > maxnum){
					maxnum = elementmax;
				}
			}
			sr.Close();
			col = maxnum;
			row = count;
			matrix = new string[count,maxnum];
			int i = 0;
			int j = 0;
			string buf;
			sr = new StreamReader(csvfile,encode);
			//行列の大きさを知らないと読み込むことができないので、
			//再度CSVファイルを読み込む
			while((buf = sr.ReadLine()) != null){
			token = buf.Split(',');
				i = 0;
				while(i < token.Length)
				{
					// A field that starts with a single quote keeps only the text between its
					// first and second quotes, so 'abc'x becomes abc, and 'abc with no closing
					// quote gives abc.
					if(token[i].Length != 0 && token[i][0] == '\''){  //文字を消して格納する
						matrix[j,i] = token[i].Split('\'')[1];		//ただしダブルコーテーションは削除しない
					}else{
						matrix[j,i] = token[i];
					}
					i++;
				}
				//から文字対策
				for(;i < col; ){
					matrix[j,i] = string.Empty;
					i++;
				}
				j++;
			}
			sr.Close();
		}catch(Exception ex){
			// On failure, col and row are reset to zero before the exception is rethrown.
			col = row = 0;
			throw ex;
		}
	}
}
