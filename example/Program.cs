// The host's part, as Unity would play it: the scenes built in code, frames run after each typed
// command, and the screen printed as text.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        Engine.Register("Splash", Splash);
        Engine.Register("MenuUI", Menu);
        Engine.Register("GamePlay", GamePlay);
        Engine.Register("WordGame", WordGame);
    }

    static GameObject Make(string name, Transform parent)
    {
        var go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(parent, false);
        return go;
    }

    static Text Label(Transform parent, string name, string text)
    {
        Text label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Button AddButton(GameObject go, UnityEngine.Object target, string method, object argument = null)
    {
        Button button = go.AddComponent<Button>();
        button.image = go.AddComponent<Image>();
        button.onClick.AddPersistent(target, method, argument);
        return button;
    }

    static Button Btn(Transform parent, string name, UnityEngine.Object target, string method, object argument = null) =>
        AddButton(Make(name, parent), target, method, argument);

    static void Splash()
    {
        var go = new GameObject("GS");
        GS gs = go.AddComponent<GS>();
        gs.SFX = go.AddComponent<AudioSource>();
        gs.gameIcon = new Texture2D(64, 64);
        gs.WordsTextFile = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "words.json")));
        go.AddComponent<InAppPurchase>();
        go.AddComponent<AdmobManagar>();
        go.AddComponent<LeaderboardManager>();

        GameObject alert = Engine.Prefab("Alert");
        gs.alertPrefeb = alert.AddComponent<AlertUI>();
        gs.alertPrefeb.Title = Label(alert.transform, "Title", "");
        gs.alertPrefeb.SubText = Label(alert.transform, "SubText", "");
        Btn(alert.transform, "OK", gs.alertPrefeb, "OnAlertBtnClick", "ok");

        gs.SettingPrefeb = Engine.Prefab("Settings");
        SettingUI setting = gs.SettingPrefeb.AddComponent<SettingUI>();
        setting.sounds = new[] { new Sprite("SoundOn"), new Sprite("SoundOff") };
        setting.soundOnOff = Btn(setting.transform, "Sound", setting, "OnSettingBtnClick", "sound").image;
        Btn(setting.transform, "RemoveAds", setting, "OnSettingBtnClick", "removeads");
        Btn(setting.transform, "Restore", setting, "OnSettingBtnClick", "restore");
        Btn(setting.transform, "Back", setting, "OnSettingBtnClick", "back");

        gs.preLoader = Engine.Prefab("Preloader");
        gs.preLoader.AddComponent<Preloader>();
        GameObject spinner = Make("Spinner", gs.preLoader.transform);
        spinner.AddComponent<Image>().sprite = new Sprite("Spinner");
        RotatingObject rotating = spinner.AddComponent<RotatingObject>();
        rotating.amount = -5;
        rotating.isRandomRot = true;
        typeof(RotatingObject).GetField("_obj", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(rotating, spinner.transform);

        var splash = new GameObject("Splash", typeof(RectTransform));
        Splash script = splash.AddComponent<Splash>();
        script.SplashAnim = splash.AddComponent<Animator>();
        script.SplashAnim.enabled = false;
        Label(splash.transform, "Title", "SOS");
    }

    static void Menu()
    {
        var go = new GameObject("MenuUI", typeof(RectTransform));
        MenuUIScript menu = go.AddComponent<MenuUIScript>();
        Label(go.transform, "Title", "SOS");
        Btn(go.transform, "Settings", menu, "OnMenuBtnClick", "setting");
        Btn(go.transform, "PlayComputer", menu, "OnMenuBtnClick", "computer");
        Btn(go.transform, "PlayFriend", menu, "OnMenuBtnClick", "local");
        Btn(go.transform, "WordGame", menu, "OnMenuBtnClick", "wordgame");
    }

    static void GamePlay()
    {
        Transform canvas = new GameObject("GamePlay", typeof(RectTransform)).transform;
        GameObject board = Make("Board", canvas);
        board.AddComponent<GridLayoutGroup>();
        PlayingScript play = board.AddComponent<PlayingScript>();
        play.delay = 10;

        GameObject cell = Engine.Prefab("Cell");
        play.prefeb = cell.AddComponent<SOSCell>();
        play.prefeb.button = AddButton(cell, play.prefeb, "setSide");
        play.prefeb.Title = play.prefeb.button.image.sprite = new Sprite("Blank");
        play.prefeb.UserSprite = new[] { new Sprite("S1"), new Sprite("O1") };
        play.prefeb.OppSprite = new[] { new Sprite("S2"), new Sprite("O2") };
        play.lineObj = Engine.Prefab("Line", false);

        play.Player1Title = Label(canvas, "Player1Title", "You");
        play.Player1ScoreText = Label(canvas, "Player1Score", "0");
        play.Player2Title = Label(canvas, "Player2Title", "Friend");
        play.Player2ScoreText = Label(canvas, "Player2Score", "0");
        play.SButton = Btn(canvas, "S", play, "setPlayerSide", "S");
        play.OButton = Btn(canvas, "O", play, "setPlayerSide", "O");
        Btn(canvas, "Back", play, "OnBackGame");

        play.SelectionPopup = Make("SelectionPopup", canvas);
        Label(play.SelectionPopup.transform, "Title", "Board: 0 = 2x2 ... 6 = 8x8");
        Dropdown size = Make("Size", play.SelectionPopup.transform).AddComponent<Dropdown>();
        size.onValueChanged.AddPersistent(play, "setGrid", size);

        play.WinnerPopup = Make("WinnerPopup", canvas);
        play.WinnerPopup.SetActive(false);
        play.WinObj = Make("WinObj", play.WinnerPopup.transform);
        play.WinLost = new[] { Make("Won", play.WinObj.transform), Make("Lost", play.WinObj.transform), Make("Draw", play.WinObj.transform) };
        play.WinnerText = Label(play.WinObj.transform, "WinnerText", "");
        Btn(play.WinObj.transform, "Restart", play, "RestartGame");
    }

    static void WordGame()
    {
        var go = new GameObject("WordGame", typeof(RectTransform));
        WordGamePlaying game = go.AddComponent<WordGamePlaying>();
        game.AlaphBetsSprites = Enumerable.Range('A', 26).Select(c => new Sprite(((char)c).ToString())).ToArray();
        game.answerRow = Make("Answer", go.transform).transform;
        game.lettersRow = Make("Letters", go.transform).transform;

        GameObject box = Engine.Prefab("CharBox");
        game.charBoxPrefeb = box.AddComponent<CharBox>();
        game.charBoxPrefeb.button = AddButton(box, game.charBoxPrefeb, "OnClick");
        game.charBoxPrefeb.CharImage = game.charBoxPrefeb.button.image;
    }
}

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Engine.Load("Splash");
        for (string line; (line = Console.ReadLine()) != null;)
        {
            string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            try
            {
                switch (word.FirstOrDefault())
                {
                    case null:
                        break;
                    case "show":
                        Console.Write(Engine.Screen());
                        break;
                    case "click":
                        Engine.Screen();
                        Engine.Tap(Engine.buttons[int.Parse(word[1]) - 1]);
                        break;
                    case "choose":
                        Engine.Screen();
                        Engine.Choose(Engine.dropdowns[int.Parse(word[1]) - 1], int.Parse(word[2]));
                        break;
                    case "key" when word[1] == "escape":
                        Engine.Press(KeyCode.Escape);
                        break;
                    case "wait":
                        Engine.Run(float.Parse(word[1], CultureInfo.InvariantCulture));
                        break;
                    case "quit":
                        Engine.Send("OnApplicationQuit");
                        return;
                    default:
                        throw new FormatException();
                }
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentOutOfRangeException)
            {
                Console.WriteLine("commands: show, click N, choose N INDEX, key escape, wait SECONDS, quit");
            }
        }
        Engine.Send("OnApplicationQuit");
    }
}
