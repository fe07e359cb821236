/*
 * Reads Ranklist.json from StreamingAssets at start. Each entry's time is formatted as hours,
 * minutes, seconds and milliseconds and written into the text of the matching row in listScore.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using System.IO;


public class rankingList : MonoBehaviour {
    public List<GameObject> listScore;
    public JsonData itemdata;
    public List<Item> listitem = new List<Item>();

      
    void Start()
    {
        //读取JSON文件
        string filepath = Application.dataPath + "/StreamingAssets/" + "Ranklist.json";
        string jsonStr = File.ReadAllText(filepath);

        itemdata = JsonMapper.ToObject(jsonStr);
        //打印列表成绩
        for (int i = 0; i < itemdata.Count; i++)
        {
            double nowtime = (double)itemdata[i]["timescore"];
            // The row's own Transform comes first in this array, so index 4 is the fourth
            // Transform beneath it. listScore needs one row for each entry in the file.
            Transform[] lists = listScore[i].GetComponentsInChildren<Transform>();
            lists[4].GetComponent<UnityEngine.UI.Text>().text = doubleTodate(nowtime);

        }
    }
    /// <summary>
    /// double time转化成string time
    /// </summary>
    /// <param name="nowTime"></param>
    /// <returns></returns>
    public string doubleTodate(double nowTime)
    {
        // Example: 3725.5 gives h 1, m 2, s 5 and ms 500, so the result is "01:02:05:500".
        int h = (int)nowTime / 3600;
        int m = (int)(nowTime - h * 3600) / 60;
        int s = (int)(nowTime - h * 3600 - m * 60);
        int ms = (int)((nowTime - (int)nowTime) * 1000);
        string Nowdate = string.Format("{0:D2}:{1:D2}:{2:D2}:{3:D3}", h, m, s, ms);
        return Nowdate;
    }
}
