/*
 * Checks that only one profile object exists per run: a copy made in the same run is gone after a
 * frame, and the first copy outlives a scene load. The values it saves come back when a new run
 * loads the file, and the frame rate is set after the next frame.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ProfileTests : GameTest
{
    [Fact]
    public void OneProfileAcrossScenesSavedAndLoadedByTheNextRun()
    {
        GlobalCont first = Profile();
        GlobalCont copy = Profile();
        // After one frame the first copy holds GlobalCont.control and the duplicate is destroyed.
        // Unity's overloaded == makes the destroyed copy compare equal to null.
        Host.Frame(Frame);
        Assert.Same(first, GlobalCont.control);
        Assert.True(copy == null);

        SceneManager.LoadScene("mainmenu");
        Assert.True(first != null);
        first.lvl3best = 21.5f;
        first.lvl3time = "00:21:50";
        first.lvl3green = true;
        first.Lvl2Unlock = true;
        first.camerastart = true;
        first.BrCont = 0.4f;
        first.mid = true;
        first.Save();
        Assert.True(File.Exists(Application.persistentDataPath + "/playerInfo.dat"));

        // A new run: the engine starts empty and the profile object loads the saved file.
        Host.Reset();
        GlobalCont next = Profile();
        Assert.Same(next, GlobalCont.control);
        Assert.Equal(21.5f, next.lvl3best);
        Assert.Equal("00:21:50", next.lvl3time);
        Assert.True(next.lvl3green && next.Lvl2Unlock && next.camerastart && next.mid);
        Assert.Equal(0.4f, next.BrCont);
        // The test never sets vW, so the 1920 comes from the profile's own setup, not from the
        // saved file.
        Assert.Equal(1920, next.vW);
        Host.Frame(Frame);
        Assert.Equal(60, Application.targetFrameRate);
    }
}
