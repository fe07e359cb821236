/*
 * Tracks pickups and elapsed time for a run, and keeps a ranking of the fastest completion times
 * in StreamingAssets/Ranklist.json. Awake parses the file, TimeStart starts the clock and copies
 * the parsed entries into listItem, and Update shows the running time. When AddScore reaches eight
 * points, the clock stops and ScoreSort inserts the time into the ranking and rewrites the file. A
 * record or completion banner then plays, and player movement is toggled.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using LitJson;
using System.IO;
using System.Text;

public class scoreSystem : MonoBehaviour {

    public Text scoreUI;
    public Text TimeUI;
    public GameObject completeUI;
    public GameObject breakrecordUI;
    public playerController pc;


    public float score;
    public float timescore;
    private bool timeflag;//时间开关
    private bool breakscore;//是否打破记录

    private JsonData itemdata;
    /// <summary>
    /// This list stays empty until TimeStart copies the file's entries in, and ScoreSort reorders
    /// its times in place.
    /// </summary>
    List<Item> listItem = new List<Item>();
    private void Awake()
    {
        //读取JSON文件
        string filepath = Application.dataPath + "/StreamingAssets/" + "Ranklist.json";
        string jsonStr = File.ReadAllText(filepath);

        itemdata = JsonMapper.ToObject(jsonStr);
    }

    // Use this for initialization
    void Start () {
        score = 0.0f;
        timescore = 0.0f;
        timeflag = false;

    }
	
	// Update is called once per frame
	void Update () {
        if (timeflag)
        {
            timescore += Time.deltaTime;
            int h = (int)timescore / 3600;
            int m = (int)(timescore - h * 3600) / 60;
            int s = (int)(timescore - h * 3600 - m * 60);
            int ms = (int)((timescore - (int)timescore) * 1000);
            // Example: 3725.5 seconds shows as 01:02:05:500.
            TimeUI.text = string.Format("{0:D2}:{1:D2}:{2:D2}:{3:D3}", h, m, s, ms);
            
        }
    }

    public void AddScore(float num)
    {
        score += num;
        scoreUI.text = "分数" +score.ToString();
       
        if (score>=8)
        {
            timeflag = false;
           breakscore=ScoreSort();
            if (breakscore)
            {
                breakrecordUI.GetComponent<Image>().enabled=true;
                breakrecordUI.GetComponent<Animation>().Play();
            }
            else
            {
                completeUI.GetComponent<Image>().enabled = true;
                completeUI.GetComponent<Animation>().Play();
            }
            pc.IsMoveAble();

        }
    }
    public bool ScoreSort()
    {
        float temp = 0f;
        float newscore = timescore;
        bool breakrecord = false;
        int i = 0;
        // Lower times rank higher. Each slower entry swaps with the carried time, so the new time
        // settles into order and slower times shift down. Example: [10,20,30] with 15 becomes
        // [10,15,20], carrying 30.
        for (i = 0; i < listItem.Count; i++)
        {
            if (listItem[i].scoreTime > newscore)
            {
                // Only beating the first entry counts as a new record.
                if (i == 0)
                {
                    breakrecord = true;

                }
                temp = listItem[i].scoreTime;
                listItem[i].scoreTime = newscore;
                newscore = temp;
            }
        }
        // With ten entries the carried slowest time is dropped; otherwise it is appended with the
        // next rank.
        if (listItem.Count < 10)
        {
            listItem.Add(new Item((listItem.Count + 1), newscore));
        }
        //成绩写入json
        StringBuilder sb = new StringBuilder();
        JsonWriter writer = new JsonWriter(sb);
        writer.WriteArrayStart();
        for (i = 0; i < listItem.Count; i++)
        {
            writer.WriteObjectStart();
            writer.WritePropertyName("rank");
            writer.Write(listItem[i].rank);
            writer.WritePropertyName("timescore");
            // The time is written as a double so that the (double) casts in the readers succeed.
            writer.Write((double)listItem[i].scoreTime);
            writer.WriteObjectEnd();
        }
        writer.WriteArrayEnd();
        //解决中文问题
        System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"(?i)\\[uU]([0-9a-f]{4})");
        string result = reg.Replace(sb.ToString(), delegate (System.Text.RegularExpressions.Match m) { return ((char)Convert.ToInt32(m.Groups[1].Value, 16)).ToString(); });
        File.WriteAllText(Application.dataPath + "/StreamingAssets/" + "Ranklist.json", result);


        return breakrecord;
    }




   public void TimeStart()
    {
        timeflag = !timeflag;
        //读取分数列表数据
        for(int i=0;i< itemdata.Count;i++)
        {
            int rank=(int)itemdata[i]["rank"];
            double scoreTime = (double)itemdata[i]["timescore"];
             // Times are narrowed to float for the in-memory list.
             listItem.Add(new Item(rank, (float)scoreTime));

        }
        

    }
    public void OnScoreSencebtn()
    {
        SceneManager.LoadSceneAsync("ScoreScene");
    }

}

/// <summary>
/// One ranking row: a position and a finish time in seconds.
/// </summary>
public class Item
{
    public int rank;
    public float scoreTime;
    public Item(int _rank, float _scoreTime)
    {
        rank = _rank;
        scoreTime = _scoreTime;
    }
}
