/*
 * Holds a player's saved progress as plain public fields with no behaviour of its own: a six-field
 * record for each of forty numbered levels and six mini entries, then a few standalone values and
 * unlock flags. Nothing here reads, writes or checks the data; other code fills an instance,
 * passes it to a serializer, and reads the fields back after loading. The Serializable attribute
 * and public fields let field-based serializers such as Unity's JsonUtility or BinaryFormatter
 * process it, and those match saved values by field name, so renaming a field stops older saves
 * from restoring it.
 */
using UnityEngine;

[System.Serializable]
class PlayerData
{
    /// <summary>
    /// Each level group keeps the same order: best as a float, time as a string, then four bools. A
    /// new instance starts with best at 0, time as null and every bool false, so code reading a
    /// level that was never written gets these defaults.
    /// </summary>
    public float lvl1best;
    /// <summary>
    /// The string and the float are separate fields, and nothing in this class keeps them in step,
    /// so code that writes one must update the other itself if they are meant to agree.
    /// </summary>
    public string lvl1time;
    public bool lvl1finish;
    /// <summary>
    /// The purple, green and blue flags are three independent bools, so any combination of them,
    /// including all three or none, can be stored.
    /// </summary>
    public bool lvl1purple;
    public bool lvl1green;
    public bool lvl1blue;

    /// <summary>
    /// Levels 2 to 40 repeat this six-field shape, with only the number in the name changing. There
    /// is no array or indexer, so code that picks a level by number must map it to the matching
    /// field names itself.
    /// </summary>
    public float lvl2best;
    public string lvl2time;
    public bool lvl2finish;
    public bool lvl2purple;
    public bool lvl2green;
    public bool lvl2blue;

    public float lvl3best;
    public string lvl3time;
    public bool lvl3finish;
    public bool lvl3purple;
    public bool lvl3green;
    public bool lvl3blue;

    public float lvl4best;
    public string lvl4time;
    public bool lvl4finish;
    public bool lvl4purple;
    public bool lvl4green;
    public bool lvl4blue;

    public float lvl5best;
    public string lvl5time;
    public bool lvl5finish;
    public bool lvl5purple;
    public bool lvl5green;
    public bool lvl5blue;

    public float lvl6best;
    public string lvl6time;
    public bool lvl6finish;
    public bool lvl6purple;
    public bool lvl6green;
    public bool lvl6blue;

    public float lvl7best;
    public string lvl7time;
    public bool lvl7finish;
    public bool lvl7purple;
    public bool lvl7green;
    public bool lvl7blue;

    public float lvl8best;
    public string lvl8time;
    public bool lvl8finish;
    public bool lvl8purple;
    public bool lvl8green;
    public bool lvl8blue;

    public float lvl9best;
    public string lvl9time;
    public bool lvl9finish;
    public bool lvl9purple;
    public bool lvl9green;
    public bool lvl9blue;

    public float lvl10best;
    public string lvl10time;
    public bool lvl10finish;
    public bool lvl10purple;
    public bool lvl10green;
    public bool lvl10blue;

    public float lvl11best;
    public string lvl11time;
    public bool lvl11finish;
    public bool lvl11purple;
    public bool lvl11green;
    public bool lvl11blue;

    public float lvl12best;
    public string lvl12time;
    public bool lvl12finish;
    public bool lvl12purple;
    public bool lvl12green;
    public bool lvl12blue;

    public float lvl13best;
    public string lvl13time;
    public bool lvl13finish;
    public bool lvl13purple;
    public bool lvl13green;
    public bool lvl13blue;

    public float lvl14best;
    public string lvl14time;
    public bool lvl14finish;
    public bool lvl14purple;
    public bool lvl14green;
    public bool lvl14blue;

    public float lvl15best;
    public string lvl15time;
    public bool lvl15finish;
    public bool lvl15purple;
    public bool lvl15green;
    public bool lvl15blue;

    public float lvl16best;
    public string lvl16time;
    public bool lvl16finish;
    public bool lvl16purple;
    public bool lvl16green;
    public bool lvl16blue;

    public float lvl17best;
    public string lvl17time;
    public bool lvl17finish;
    public bool lvl17purple;
    public bool lvl17green;
    public bool lvl17blue;

    public float lvl18best;
    public string lvl18time;
    public bool lvl18finish;
    public bool lvl18purple;
    public bool lvl18green;
    public bool lvl18blue;

    public float lvl19best;
    public string lvl19time;
    public bool lvl19finish;
    public bool lvl19purple;
    public bool lvl19green;
    public bool lvl19blue;

    public float lvl20best;
    public string lvl20time;
    public bool lvl20finish;
    public bool lvl20purple;
    public bool lvl20green;
    public bool lvl20blue;

    public float lvl21best;
    public string lvl21time;
    public bool lvl21finish;
    public bool lvl21purple;
    public bool lvl21green;
    public bool lvl21blue;

    public float lvl22best;
    public string lvl22time;
    public bool lvl22finish;
    public bool lvl22purple;
    public bool lvl22green;
    public bool lvl22blue;

    public float lvl23best;
    public string lvl23time;
    public bool lvl23finish;
    public bool lvl23purple;
    public bool lvl23green;
    public bool lvl23blue;

    public float lvl24best;
    public string lvl24time;
    public bool lvl24finish;
    public bool lvl24purple;
    public bool lvl24green;
    public bool lvl24blue;

    public float lvl25best;
    public string lvl25time;
    public bool lvl25finish;
    public bool lvl25purple;
    public bool lvl25green;
    public bool lvl25blue;

    public float lvl26best;
    public string lvl26time;
    public bool lvl26finish;
    public bool lvl26purple;
    public bool lvl26green;
    public bool lvl26blue;

    public float lvl27best;
    public string lvl27time;
    public bool lvl27finish;
    public bool lvl27purple;
    public bool lvl27green;
    public bool lvl27blue;

    public float lvl28best;
    public string lvl28time;
    public bool lvl28finish;
    public bool lvl28purple;
    public bool lvl28green;
    public bool lvl28blue;

    public float lvl29best;
    public string lvl29time;
    public bool lvl29finish;
    public bool lvl29purple;
    public bool lvl29green;
    public bool lvl29blue;

    public float lvl30best;
    public string lvl30time;
    public bool lvl30finish;
    public bool lvl30purple;
    public bool lvl30green;
    public bool lvl30blue;

    public float lvl31best;
    public string lvl31time;
    public bool lvl31finish;
    public bool lvl31purple;
    public bool lvl31green;
    public bool lvl31blue;

    public float lvl32best;
    public string lvl32time;
    public bool lvl32finish;
    public bool lvl32purple;
    public bool lvl32green;
    public bool lvl32blue;

    public float lvl33best;
    public string lvl33time;
    public bool lvl33finish;
    public bool lvl33purple;
    public bool lvl33green;
    public bool lvl33blue;

    public float lvl34best;
    public string lvl34time;
    public bool lvl34finish;
    public bool lvl34purple;
    public bool lvl34green;
    public bool lvl34blue;

    public float lvl35best;
    public string lvl35time;
    public bool lvl35finish;
    public bool lvl35purple;
    public bool lvl35green;
    public bool lvl35blue;

    public float lvl36best;
    public string lvl36time;
    public bool lvl36finish;
    public bool lvl36purple;
    public bool lvl36green;
    public bool lvl36blue;

    public float lvl37best;
    public string lvl37time;
    public bool lvl37finish;
    public bool lvl37purple;
    public bool lvl37green;
    public bool lvl37blue;

    public float lvl38best;
    public string lvl38time;
    public bool lvl38finish;
    public bool lvl38purple;
    public bool lvl38green;
    public bool lvl38blue;

    public float lvl39best;
    public string lvl39time;
    public bool lvl39finish;
    public bool lvl39purple;
    public bool lvl39green;
    public bool lvl39blue;

    public float lvl40best;
    public string lvl40time;
    public bool lvl40finish;
    public bool lvl40purple;
    public bool lvl40green;
    public bool lvl40blue;

    /// <summary>
    /// The mini entries use the same six-field shape as the numbered levels, under a separate
    /// prefix and numbered 1 to 6.
    /// </summary>
    public float mini1best;
    public string mini1time;
    public bool mini1finish;
    public bool mini1purple;
    public bool mini1green;
    public bool mini1blue;
    
    public float mini2best;
    public string mini2time;
    public bool mini2finish;
    public bool mini2purple;
    public bool mini2green;
    public bool mini2blue;
    
    public float mini3best;
    public string mini3time;
    public bool mini3finish;
    public bool mini3purple;
    public bool mini3green;
    public bool mini3blue;
    
    public float mini4best;
    public string mini4time;
    public bool mini4finish;
    public bool mini4purple;
    public bool mini4green;
    public bool mini4blue;
    
    public float mini5best;
    public string mini5time;
    public bool mini5finish;
    public bool mini5purple;
    public bool mini5green;
    public bool mini5blue;
    
    public float mini6best;
    public string mini6time;
    public bool mini6finish;
    public bool mini6purple;
    public bool mini6green;
    public bool mini6blue;

    /// <summary>
    /// Like every numeric field here, this defaults to 0 until assigned, so a reader cannot tell an
    /// unset value from a stored 0.
    /// </summary>
    public float pushpower;

    public bool camerastart;
    /// <summary>
    /// vW and vH are two plain floats stored beside camerastart; the class places no range on
    /// either.
    /// </summary>
    public float vW;
    public float vH;

    /// <summary>
    /// This is the only int field in the class, and it defaults to 0 until assigned.
    /// </summary>
    public int finalpickup;

    /// <summary>
    /// These four bools are independent, so nothing here stops more than one, or none, from being
    /// true at once; code that treats them as a single choice must clear the others itself.
    /// </summary>
    public bool low;
    public bool mid;
    public bool high;
    public bool suphigh;
    /// <summary>
    /// BrCont is a plain float with no bounds kept by this class.
    /// </summary>
    public float BrCont;

    /// <summary>
    /// Unlock flags exist only for levels 2 to 5, and all start false; there is no flag for level 1
    /// or for any level above 5.
    /// </summary>
    public bool Lvl2Unlock;
    public bool Lvl3Unlock;
    public bool Lvl4Unlock;
    public bool Lvl5Unlock;

    /// <summary>
    /// Like the level unlock flags, this starts false, and the class holds no unlock flag for mini
    /// entries 2 to 6.
    /// </summary>
    public bool Mini1Unlock;
}
