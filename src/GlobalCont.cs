using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The one profile object. The first instance is kept across scene loads and loads the saved
/// profile; a later copy removes itself. Its fields carry the PlayerData names and types that the
/// scripts use, and Save writes them to playerInfo.dat.
/// </summary>
public class GlobalCont : MonoBehaviour {

    /// <summary>
    /// Unity's == treats a destroyed object as null, so if this instance is ever destroyed, the
    /// next one to wake takes its place and reads the file again.
    /// </summary>
    public static GlobalCont control;

    // Each best time starts above any run, so that a first finish is recorded.
    public float lvl1best = float.MaxValue;
    public string lvl1time;
    public bool lvl1finish;
    public bool lvl1purple;
    public bool lvl1green;
    public bool lvl1blue;

    public float lvl2best = float.MaxValue;
    public string lvl2time;
    public bool lvl2finish;
    public bool lvl2purple;
    public bool lvl2green;
    public bool lvl2blue;

    public float lvl3best = float.MaxValue;
    public string lvl3time;
    public bool lvl3finish;
    public bool lvl3purple;
    public bool lvl3green;
    public bool lvl3blue;

    public float lvl4best = float.MaxValue;
    public string lvl4time;
    public bool lvl4finish;
    public bool lvl4purple;
    public bool lvl4green;
    public bool lvl4blue;

    public float lvl5best = float.MaxValue;
    public string lvl5time;
    public bool lvl5finish;
    public bool lvl5purple;
    public bool lvl5green;
    public bool lvl5blue;

    public float lvl6best = float.MaxValue;
    public string lvl6time;
    public bool lvl6finish;
    public bool lvl6purple;
    public bool lvl6green;
    public bool lvl6blue;

    public float lvl7best = float.MaxValue;
    public string lvl7time;
    public bool lvl7finish;
    public bool lvl7purple;
    public bool lvl7green;
    public bool lvl7blue;

    public float lvl8best = float.MaxValue;
    public string lvl8time;
    public bool lvl8finish;
    public bool lvl8purple;
    public bool lvl8green;
    public bool lvl8blue;

    public float lvl9best = float.MaxValue;
    public string lvl9time;
    public bool lvl9finish;
    public bool lvl9purple;
    public bool lvl9green;
    public bool lvl9blue;

    /// <summary>
    /// Level 10 has no best, time or finish field here, so Save and Load carry only these three
    /// flags for it.
    /// </summary>
    public bool lvl10purple;
    public bool lvl10green;
    public bool lvl10blue;

    public float lvl11best = float.MaxValue;
    public string lvl11time;
    public bool lvl11finish;
    public bool lvl11purple;
    public bool lvl11green;
    public bool lvl11blue;

    public float lvl12best = float.MaxValue;
    public string lvl12time;
    public bool lvl12finish;
    public bool lvl12purple;
    public bool lvl12green;
    public bool lvl12blue;

    public float lvl13best = float.MaxValue;
    public string lvl13time;
    public bool lvl13finish;
    public bool lvl13purple;
    public bool lvl13green;
    public bool lvl13blue;

    public float lvl14best = float.MaxValue;
    public string lvl14time;
    public bool lvl14finish;
    public bool lvl14purple;
    public bool lvl14green;
    public bool lvl14blue;

    public float lvl15best = float.MaxValue;
    public string lvl15time;
    public bool lvl15finish;
    public bool lvl15purple;
    public bool lvl15green;
    public bool lvl15blue;

    public float lvl16best = float.MaxValue;
    public string lvl16time;
    public bool lvl16finish;
    public bool lvl16purple;
    public bool lvl16green;
    public bool lvl16blue;

    public float lvl17best = float.MaxValue;
    public string lvl17time;
    public bool lvl17finish;
    public bool lvl17purple;
    public bool lvl17green;
    public bool lvl17blue;

    public float lvl18best = float.MaxValue;
    public string lvl18time;
    public bool lvl18finish;
    public bool lvl18purple;
    public bool lvl18green;
    public bool lvl18blue;

    public float lvl19best = float.MaxValue;
    public string lvl19time;
    public bool lvl19finish;
    public bool lvl19purple;
    public bool lvl19green;
    public bool lvl19blue;

    public float lvl20best = float.MaxValue;
    public string lvl20time;
    public bool lvl20finish;
    public bool lvl20purple;
    public bool lvl20green;
    public bool lvl20blue;

    public float lvl21best = float.MaxValue;
    public string lvl21time;
    public bool lvl21finish;
    public bool lvl21purple;
    public bool lvl21green;
    public bool lvl21blue;

    public float lvl22best = float.MaxValue;
    public string lvl22time;
    public bool lvl22finish;
    public bool lvl22purple;
    public bool lvl22green;
    public bool lvl22blue;

    public float lvl23best = float.MaxValue;
    public string lvl23time;
    public bool lvl23finish;
    public bool lvl23purple;
    public bool lvl23green;
    public bool lvl23blue;

    public float lvl24best = float.MaxValue;
    public string lvl24time;
    public bool lvl24finish;
    public bool lvl24purple;
    public bool lvl24green;
    public bool lvl24blue;

    public float lvl25best = float.MaxValue;
    public string lvl25time;
    public bool lvl25finish;
    public bool lvl25purple;
    public bool lvl25green;
    public bool lvl25blue;

    public float lvl26best = float.MaxValue;
    public string lvl26time;
    public bool lvl26finish;
    public bool lvl26purple;
    public bool lvl26green;
    public bool lvl26blue;

    public float lvl27best = float.MaxValue;
    public string lvl27time;
    public bool lvl27finish;
    public bool lvl27purple;
    public bool lvl27green;
    public bool lvl27blue;

    public float lvl28best = float.MaxValue;
    public string lvl28time;
    public bool lvl28finish;
    public bool lvl28purple;
    public bool lvl28green;
    public bool lvl28blue;

    public float lvl29best = float.MaxValue;
    public string lvl29time;
    public bool lvl29finish;
    public bool lvl29purple;
    public bool lvl29green;
    public bool lvl29blue;

    public float lvl30best = float.MaxValue;
    public string lvl30time;
    public bool lvl30finish;
    public bool lvl30purple;
    public bool lvl30green;
    public bool lvl30blue;

    public float lvl31best = float.MaxValue;
    public string lvl31time;
    public bool lvl31finish;
    public bool lvl31purple;
    public bool lvl31green;
    public bool lvl31blue;

    public float lvl32best = float.MaxValue;
    public string lvl32time;
    public bool lvl32finish;
    public bool lvl32purple;
    public bool lvl32green;
    public bool lvl32blue;

    public float lvl33best = float.MaxValue;
    public string lvl33time;
    public bool lvl33finish;
    public bool lvl33purple;
    public bool lvl33green;
    public bool lvl33blue;

    public float lvl34best = float.MaxValue;
    public string lvl34time;
    public bool lvl34finish;
    public bool lvl34purple;
    public bool lvl34green;
    public bool lvl34blue;

    public float lvl35best = float.MaxValue;
    public string lvl35time;
    public bool lvl35finish;
    public bool lvl35purple;
    public bool lvl35green;
    public bool lvl35blue;

    public float lvl36best = float.MaxValue;
    public string lvl36time;
    public bool lvl36finish;
    public bool lvl36purple;
    public bool lvl36green;
    public bool lvl36blue;

    public float lvl37best = float.MaxValue;
    public string lvl37time;
    public bool lvl37finish;
    public bool lvl37purple;
    public bool lvl37green;
    public bool lvl37blue;

    public float lvl38best = float.MaxValue;
    public string lvl38time;
    public bool lvl38finish;
    public bool lvl38purple;
    public bool lvl38green;
    public bool lvl38blue;

    public float lvl39best = float.MaxValue;
    public string lvl39time;
    public bool lvl39finish;
    public bool lvl39purple;
    public bool lvl39green;
    public bool lvl39blue;

    public float lvl40best = float.MaxValue;
    public string lvl40time;
    public bool lvl40finish;
    public bool lvl40purple;
    public bool lvl40green;
    public bool lvl40blue;

    public float mini1best = float.MaxValue;
    public string mini1time;
    public bool mini1finish;
    public bool mini1purple;
    public bool mini1green;
    public bool mini1blue;

    public float mini2best = float.MaxValue;
    public string mini2time;
    public bool mini2finish;
    public bool mini2purple;
    public bool mini2green;
    public bool mini2blue;

    public float mini3best = float.MaxValue;
    public string mini3time;
    public bool mini3finish;
    public bool mini3purple;
    public bool mini3green;
    public bool mini3blue;

    public float mini4best = float.MaxValue;
    public string mini4time;
    public bool mini4finish;
    public bool mini4purple;
    public bool mini4green;
    public bool mini4blue;

    public float mini5best = float.MaxValue;
    public string mini5time;
    public bool mini5finish;
    public bool mini5purple;
    public bool mini5green;
    public bool mini5blue;

    public float mini6best = float.MaxValue;
    public string mini6time;
    public bool mini6finish;
    public bool mini6purple;
    public bool mini6green;
    public bool mini6blue;

    /// <summary>
    /// True makes a level's zoom start close in. The close and far camera buttons set it.
    /// </summary>
    public bool camerastart;
    // The virtual layout size that every OnGUI scales to the screen.
    public float vW = 1920;
    public float vH = 1080;

    public bool low;
    public bool mid;
    public bool high;
    public bool suphigh;
    /// <summary>
    /// The brightness the Br buttons pick. The options tests expect 0.2 from Br2, 0.3 from Br3 and
    /// 0.4 from Br4.
    /// </summary>
    public float BrCont;

    public bool Lvl2Unlock;
    public bool Lvl3Unlock;
    public bool Lvl4Unlock;

    public bool Mini1Unlock;

    void Awake()
    {
        // Only the first instance loads the file. A scene that is loaded again with its own copy
        // therefore cannot overwrite the progress held in memory with the saved state.
        if (control == null)
        {
            DontDestroyOnLoad(gameObject);
            control = this;
            Load();
        }
        else if (control != this)
        {
            // A scene load that brings another copy ends here. The copy is removed, and control
            // keeps the values gathered since the last Save.
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Low wins over mid, mid over high, and high over suphigh. With no flag set, the target frame
    /// rate is left as it was.
    /// </summary>
    void Update()
    {
        // The frame-rate buttons set one flag and highlight from the target applied here.
        if (low)
        {
            Application.targetFrameRate = 30;
        }
        else if (mid)
        {
            Application.targetFrameRate = 60;
        }
        else if (high)
        {
            Application.targetFrameRate = 120;
        }
        else if (suphigh)
        {
            Application.targetFrameRate = 240;
        }
    }

    /// <summary>
    /// Copies into a new PlayerData every public field whose name is also a public field here. A
    /// name found on only one side is skipped, and PlayerData keeps its own value for it. Matching
    /// names must have matching types, or SetValue throws.
    /// </summary>
    public void Save()
    {
        PlayerData data = new PlayerData();
        foreach (FieldInfo field in typeof(PlayerData).GetFields())
        {
            // GetField with a name alone finds only public fields, so a private field of the same
            // name is never copied.
            FieldInfo mine = GetType().GetField(field.Name);
            if (mine != null)
            {
                field.SetValue(data, mine.GetValue(this));
            }
        }
        // The whole file is rewritten on every save, at the same path that Load checks and reads.
        File.WriteAllText(Application.persistentDataPath + "/playerInfo.dat", JsonUtility.ToJson(data));
    }

    /// <summary>
    /// Only the first Awake calls this.
    /// </summary>
    void Load()
    {
        // With no saved profile the defaults stay.
        if (File.Exists(Application.persistentDataPath + "/playerInfo.dat"))
        {
            PlayerData data = JsonUtility.FromJson<PlayerData>(File.ReadAllText(Application.persistentDataPath + "/playerInfo.dat"));
            foreach (FieldInfo field in typeof(PlayerData).GetFields())
            {
                FieldInfo mine = GetType().GetField(field.Name);
                if (mine != null)
                {
                    // Every matched field is overwritten, including the float.MaxValue starting
                    // bests. The file's values therefore replace the initializers above.
                    mine.SetValue(this, field.GetValue(data));
                }
            }
        }
    }
}
