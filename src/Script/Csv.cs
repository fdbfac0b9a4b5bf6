/*
 * Loads a comma-separated table whose first line is the header, turning each later line with at
 * least three columns into a dictionary from header name to cell. Cells are stored as the nested
 * String wrapper, whose implicit conversions let callers assign a cell straight to a string, int,
 * float, Date or integer list. Read looks up a row by its ID column.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// CSV文件工具
/// </summary>
public class Csv
{
    public List<Dictionary<string, String>> row;

    /// <summary>
    /// 行数
    /// </summary>
    public int Length
    {
        get { return row.Count; }
    }

    /// <summary>
    /// 读取CSV文件
    /// </summary>
    /// <param name="path"></param>
    public Csv(string path)
    {
        row = new List<Dictionary<string, String>>();
        string[] raw = File.ReadAllLines(path, Encoding.UTF8); //读取每一行

        // Cells are keyed by position against this header, so a row with more columns than the
        // header, or a header with a repeated name, makes the Add below throw.
        string[] title = raw[0].Split(','); //标题

        //读取每行
        for (int i = 1; i < raw.Length; i++)
        {
            string[] str = raw[i].Split(','); //拆分每列
            if (str.Length < 3)
                continue; //跳过空行和不足三列的行
            row.Add(new Dictionary<string, String>());

            //读取每列
            for (int j = 0; j < str.Length; j++)
            {
                row[row.Count - 1].Add(title[j], str[j]);
            }
        }
    }

    /// <summary>
    /// 读取CSV文件
    /// </summary>
    /// <param name="asset"></param>
    public Csv(TextAsset asset)
    {
        row = new List<Dictionary<string, String>>();

        if (asset == null)
        {
            Debug.LogError("读取文件失败");
            return;
        }

        // Only "\r\n" separates lines here, so text without it is read as a single header line;
        // empty entries are dropped.
        string[] raw = asset.text.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries); //读取每一行

        string[] title = raw[0].Split(','); //标题

        //读取每行
        for (int i = 1; i < raw.Length; i++)
        {
            string[] str = raw[i].Split(','); //拆分每列
            if (str.Length < 3)
                continue; //跳过空行和不足三列的行
            row.Add(new Dictionary<string, String>());

            //读取每列
            for (int j = 0; j < str.Length; j++)
            {
                row[row.Count - 1].Add(title[j], str[j]);
            }
        }
    }

    /// <summary>
    /// 读取键为ID的行
    /// </summary>
    /// <param name="ID"></param>
    /// <returns></returns>
    public Dictionary<string, String> Read(int ID)
    {
        foreach (var item in row)
        {
            // Returns the first row whose ID cell converts to the value; a missing ID column makes
            // the indexer throw, and null means no match.
            if ((int)item["ID"] == ID)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// Cell wrapper whose implicit operators convert on assignment; failed parses yield zero rather
    /// than throwing.
    /// </summary>
    public struct String
    {
        public string data; //存储string数据

        public String(string data)
        {
            this.data = data;
        }

        public static implicit operator string(String self)
        {
            return self.data;
        }
        public static implicit operator String(string data)
        {
            return new String(data);
        }
        public static implicit operator int(String self)
        {
            // TryParse leaves value at 0 on failure, so an empty or non-numeric cell reads as 0.
            int.TryParse(self, out int value);
            return value;
        }

        public static implicit operator float(String self)
        {
            float.TryParse(self, out float value);
            return value;
        }

        public static implicit operator Date(String self)
        {
            int.TryParse(self, out int value);
            return new Date(0, value);
        }

        /// <summary>
        /// Splits on '|' and parses each piece, so "3|5|x" gives 3, 5, 0, and an empty cell gives a
        /// single 0.
        /// </summary>
        public static implicit operator List<int>(String self)
        {
            string[] array = self.data.Split('|');
            List<int> list = new List<int>();
            foreach (var item in array)
            {
                int.TryParse(item, out var value);
                list.Add(value);
            }
            return list;
        }

        public static implicit operator LinkedList<int>(String self)
        {
            string[] array = self.data.Split('|');
            LinkedList<int> queue = new LinkedList<int>();
            foreach (var item in array)
            {
                int.TryParse(item, out var value);
                queue.AddLast(value);
            }
            return queue;
        }
    }
}
