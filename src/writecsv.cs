/*
 * Writes a whole string to a file, replacing any existing content, using an encoding chosen by
 * name.
 */
using System;
using System.IO;			//StreamWriterを使用
using System.Text;			//Encodingを使用

    /// <summary>
    /// CSVファイル書き込みクラス
    /// </summary>
    public class writecsv
    {
    	/// <summary>
    	/// 指定した文字エンコーディングでファイルに書き込む(上書き)
    	/// </summary>
    	public void WriteText_A(string fpath, string cname, string dt)
    	{
    		StreamWriter sw = null;
    		try
    		{
    			// 文字エンコードの名称から、Encodingのインスタンスを返す
    			//Encodingの作成
    			Encoding enc = Encoding.GetEncoding(cname);
    			// GetEncoding throws for a name it doesn't know. The exact, case-sensitive names
    			// "UTF-8" and "UNICODE" are then replaced by encodings that write no byte order
    			// mark, and the UNICODE one is little-endian UTF-16.
    			if (cname == "UTF-8") {	
    				// キーワード（"UTF-8"）の場合だけ
    				// BOMを外して、UTF-8エンコーディング（Encodingクラスのインスタンス）を作る
    				enc = new UTF8Encoding(false);
    			}
    			else if (cname == "UNICODE") {	
    				// キーワード（"UNICODE"）の場合だけ
    				// BOMを外して、UNICODEエンコーディング（Encodingクラスのインスタンス）を作る
    				enc = new UnicodeEncoding(false, false);
    			}
    			// 指定したパスにファイルを開く（append＝falseで、上書きする）
    			sw = new StreamWriter(fpath,false,enc);
    			// 書き出す
    			sw.Write(dt);
    		}
    		catch(Exception e)
    		{
    			throw e;
    		}
    		finally 
    		{
    			// Runs even when writing fails, and closing flushes any buffered text to the file.
    			if (sw != null) sw.Close();
    		}
    	}

    }
