// The host example: it does Unity's part for the client and no more. It points the engine
// stand-in's Application folders at the data folder, makes the "App" object with GardaTra.App,
// runs frames until the app quits or the frame limit, then sends OnApplicationQuit.
//
//   dotnet run --project host -- [--data <folder>] [--run <folder>] [--frames <n>] [--login <user>:<password>] [--platform android]
//
// --data (or CLIENT_DATA): the data folder, by default data/ of this repository. The client, a
//   standalone Windows player, finds its folders beside the player folder <data>/bin: the
//   packaged data in <data>/gameClient/assets and the external (updated) data in
//   <data>/www.hobbits.dratatec.abtest.
// --run (or CLIENT_RUN): where persistentDataPath and temporaryCachePath go, by default run/.
// --frames (or CLIENT_FRAMES): stop after this many frames; without it the host runs until the
//   app calls Application.Quit or Ctrl+C is pressed.
// --login (or CLIENT_LOGIN) <user>:<password>: the user's keyboard and mouse, which a run here
//   lacks: once the login dialog shows, they are typed into its inputs and its button is clicked
//   (again when the app shows a new one, as after a restart).
// --platform (or CLIENT_PLATFORM) android: the host is a phone. The package is the folder
//   <data>/gameClient (its assets/ are the packaged data), which the engine stand-in reads through
//   jar:file://<package>!/<entry> URLs; the external data is persistentDataPath's
//   www.hobbits.dratatec.abtest, empty on a new phone.
using System;
using System.IO;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Host
{
    const float FrameTime = 1f / 30f;

    public static int Main(string[] args)
    {
        string repo = FindRepository();
        string data = Option(args, "--data", "CLIENT_DATA") ?? Path.Combine(repo, "data");
        string run = Option(args, "--run", "CLIENT_RUN") ?? Path.Combine(repo, "run");
        string frames = Option(args, "--frames", "CLIENT_FRAMES");
        int frameLimit = frames == null ? int.MaxValue : int.Parse(frames);
        string login = Option(args, "--login", "CLIENT_LOGIN");
        bool phone = Option(args, "--platform", "CLIENT_PLATFORM") == "android";

        data = Path.GetFullPath(data);
        run = Path.GetFullPath(run);
        string player = Path.Combine(data, "bin");
        Directory.CreateDirectory(player);
        Application.dataPath = player;
        Application.streamingAssetsPath = Path.Combine(player, "StreamingAssets");
        if (phone)
        {
            // A phone's dataPath is its package, and its streaming assets are the package's assets.
            Application.platform = RuntimePlatform.Android;
            Application.dataPath = Path.Combine(data, "gameClient");
            Application.streamingAssetsPath = "jar:file://" + Application.dataPath + "!/assets";
        }
        Application.persistentDataPath = Directory.CreateDirectory(Path.Combine(run, "persistent")).FullName;
        Application.temporaryCachePath = Directory.CreateDirectory(Path.Combine(run, "cache")).FullName;
        // A player's working folder is its own folder; the client's paths are relative to it.
        Environment.CurrentDirectory = player;

        SceneManager.sceneLoaded += (scene, mode) => { if (scene.name == "BootUp") BootSceneObjects(data); };

        // The device stand-in answers the client's Java calls (the patch unzip, the head picture,
        // and on a phone the channel SDK).
        AndroidDevice.Device.Plug();
        GameObject app = new GameObject("App");
        app.AddComponent<GardaTra.App>();

        // Ctrl+C ends the run as closing the player does: the frames stop and the app quits.
        bool stop = false;
        Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop = true; };

        int frame = 0;
        GameObject typed = null;
        while (!stop && !FrameLoop.QuitRequested && frame < frameLimit)
        {
            FrameLoop.RunFrame(FrameTime);
            frame++;
            if (login != null) typed = TypeLogin(login, typed);
            Thread.Sleep((int)(FrameTime * 1000));
        }
        FrameLoop.Quit();
        Console.WriteLine("Host: stopped after {0} frames", frame);
        return 0;
    }

    // The boot scene is Unity content that is not here. Its one object the client looks up, the
    // loading screen "ui_loadinitialize" (DlgProgress finds it by name), is laid in from the
    // placeholder prefab of that name in the packaged data (the phone's package shares it).
    static void BootSceneObjects(string data)
    {
        string file = Path.Combine(data, "gameClient", "assets", "StandaloneWindows", "prefab", "ui_loadinitialize.unity3d");
        AssetBundle bundle = AssetBundle.LoadFromFile(file);
        if (bundle == null) return;
        GameObject screen = (GameObject)UnityEngine.Object.Instantiate(bundle.LoadAsset<GameObject>("ui_loadinitialize"));
        screen.name = "ui_loadinitialize";
        screen.SetActive(true);
        bundle.Unload(false);
    }

    // Types "user:password" into a login dialog shown anew (the first, or the one after a restart)
    // and clicks its login button with the mouse where the UI camera draws it (pressed in one frame,
    // released in the next); returns the dialog typed into.
    static GameObject TypeLogin(string login, GameObject typed)
    {
        Input.SetKey(KeyCode.Mouse0, false);
        GameObject dialog = GameObject.Find("ui_login");
        GameObject button = EvteVex.Util.FindChild(dialog, "Btn_Login");
        if (dialog == typed || button == null || !button.activeInHierarchy) return typed;
        int colon = login.IndexOf(':');
        EvteVex.Util.FindChild(dialog, "Input_Account").GetComponent<UIInput>().value = login.Substring(0, colon);
        EvteVex.Util.FindChild(dialog, "Input_Password").GetComponent<UIInput>().value = login.Substring(colon + 1);
        Camera ui = NGUITools.FindCameraForLayer(button.layer);
        if (ui == null) return typed;
        Input.mousePosition = ui.WorldToScreenPoint(button.transform.position);
        Input.SetKey(KeyCode.Mouse0, true);
        return dialog;
    }

    static string Option(string[] args, string name, string environment)
    {
        for (int i = 0; i + 1 < args.Length; i++)
        {
            if (args[i] == name) return args[i + 1];
        }
        return Environment.GetEnvironmentVariable(environment);
    }

    // The repository is the first folder above the program that holds Client.csproj.
    static string FindRepository()
    {
        for (DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
        {
            if (File.Exists(Path.Combine(dir.FullName, "Client.csproj"))) return dir.FullName;
        }
        return Directory.GetCurrentDirectory();
    }
}
