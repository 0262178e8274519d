/*
 * A singleton that persists across scenes, holding the saved profile, the sound setting and the
 * word list, plus shared helpers. Awake publishes the instance, keeps it across scene loads,
 * writes the icon, restores PlayerPrefs data and parses the word file. SaveData runs on pause,
 * quit and OnBackToGame, so playerDetail changes persist only after one of these.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using UnityEngine.UI;
using Fabric.Answers;
using UnityEngine.Apple.ReplayKit;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
/// <summary>
/// Serialized to JSON as the "myProfile" entry; the constructor zeroes every counter and clears the
/// login flag.
/// </summary>
public class PlayerDetail
{
    public int gamePlayed;
    public int wonGame;
    public bool isFBLogin;
    public int wordGameLastLevel;
    public int wordGameBestScore;
    public PlayerDetail()
    {
        gamePlayed = 0;
        wonGame = 0;
        isFBLogin = false;
        wordGameLastLevel = 0;
        wordGameBestScore = 0;
    }
}
public class GS : MonoBehaviour
{
    public static GS Inst;
    public AudioSource SFX;
    public Texture2D gameIcon;
    public GameObject preLoader, SettingPrefeb;

    public GameObject MoreGamesPrefeb;
    public AlertUI alertPrefeb;
    internal bool isLocal, isSound, fromPlay, fromSplash = false, isHintPress;
    internal string GameIconPath;
    public PlayerDetail playerDetail;
    public string[] WordsList;
    public TextAsset WordsTextFile;

    public string _shareTxt;
    public string androidAppLink, iOSAppLink;

    void Awake()
    {
        // Other scripts reach this object through GS.Inst, so it is set first.
        Inst = this;
        DontDestroyOnLoad(gameObject);
        playerDetail = new PlayerDetail();
        GameIconPath = Application.persistentDataPath + "/icon.png";
        try
        {
            // A failed icon write is only logged, and GameIconPath still points at the path.
            File.WriteAllBytes(GameIconPath, gameIcon.EncodeToPNG());
        }
        catch (Exception e)
        {
            Debug.Log(e.Message);
        }

        isSound = PlayerPrefs.GetInt("sound", 1) == 1;
        // With no saved profile the fresh default is kept until the next SaveData; an entry that
        // parses to null is overwritten by defaults.
        if (PlayerPrefs.HasKey("myProfile"))
        {
            if (JsonUtility.FromJson<PlayerDetail>(PlayerPrefs.GetString("myProfile")) == null)
            {
                SaveData();
            }
            else
            {
                playerDetail = JsonUtility.FromJson<PlayerDetail>(PlayerPrefs.GetString("myProfile"));
            }
            Debug.Log("GS.CS  ====  " + JsonUtility.ToJson(playerDetail));
        }
        GetArrayOfWord();
    }

    void SaveData()
    {
        PlayerPrefs.SetInt("sound", (isSound == false) ? 0 : 1);
        PlayerPrefs.SetString("myProfile", JsonUtility.ToJson(playerDetail));
        PlayerPrefs.Save();
    }
    void OnApplicationPause(bool isPause)
    {
        SaveData();
    }
    private void OnApplicationQuit()
    {
        SaveData();
    }

    public void OnBackToGame()
    {
        SaveData();
    }
    public bool internetAvail
    {
        get { return (Application.internetReachability != NetworkReachability.NotReachable); }
    }

    internal IEnumerator LoadNextLevelAsync(string name)
    {
        // Yielding the operation resumes the coroutine only after the scene has finished loading.
        AsyncOperation operation = SceneManager.LoadSceneAsync(name);
        yield return operation;
    }

    internal void PlaySFX()
    {
        if (isSound)
        {
            SFX.Play();
        }
    }

    internal void FabricCustomeEvent(string evName)
    {
        Answers.LogCustom(evName, null);
    }

    /// <summary>
    /// Alpha is dropped: (255, 128, 0, any) gives "ff8000".
    /// </summary>
    internal string ColorToHex(Color32 color)
    {
        return color.r.ToString("x2") + color.g.ToString("x2") + color.b.ToString("x2");
    }

    /// <summary>
    /// Accepts six or eight hex digits after removing "0x" and "#"; "#ff8000" gives opaque orange,
    /// "ff800080" gives alpha 128. Fewer than six digits makes Substring throw.
    /// </summary>
    internal Color HexToColor(string hex)
    {
        hex = hex.Replace("0x", string.Empty);
        hex = hex.Replace("#", string.Empty);
        byte a = 255;
        byte r = byte.Parse(hex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
        byte g = byte.Parse(hex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
        byte b = byte.Parse(hex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
        if (hex.Length == 8)
        {
            a = byte.Parse(hex.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
        }

        return new Color32(r, g, b, a);
    }

    /// <summary>
    /// In-place Fisher-Yates shuffle: Range's upper bound is exclusive, so r lies between i and n-1
    /// and each position swaps with itself or a later element.
    /// </summary>
    internal void Shuffle<T>(T[] array)
    {
        int n = array.Length;
        for (int i = 0; i < n; i++)
        {
            int r = UnityEngine.Random.Range(i, n);
            T t = array[r];
            array[r] = array[i];
            array[i] = t;
        }
    }

    void GetArrayOfWord()
    {
        // Expects a JSON array whose entries have a "text" field; the surrounding quotes of each
        // string value are trimmed off.
        JSONObject j = new JSONObject(WordsTextFile.text);
        WordsList = new string[j.Count];
        for (int i = 0; i < j.Count; i++)
        {
            string word = j[i].GetField("text").ToString().Trim(new char[] { '"' });
            WordsList[i] = word;

        }
    }

    internal string getShareRateUrl
    {
        get
        {
            // Returns the Android link on every platform.
            return androidAppLink;
        }
    }
    internal string getSTORELink
    {
        get { return "https://play.google.com/store/apps/dev?id=DEVELOPER_ID&hl=en"; }
    }
}
