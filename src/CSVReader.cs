/*
 * Loads a text resource and keeps each line split on commas, replacing earlier rows; quotes and
 * spaces are not handled, so a quoted comma still splits.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

//ステージデータ(Resources内のCSV)を読み込みますねん
public class CSVReader
{
    public List<string[]> csvDatas = new List<string[]>(); //1行ずつ、カンマで区切った中身

    public void CSVRead(string path)
    {
        TextAsset csvFile = Resources.Load(path) as TextAsset;
        StringReader reader = new StringReader(csvFile.text);
        csvDatas.Clear();
        while (reader.Peek() != -1)
        {
            csvDatas.Add(reader.ReadLine().Split(','));
        }
    }
}
