/*
 * Checks the logo screen: the logo sprite takes one of seven colours. start.fade is still off at
 * 3.9 s and on by 4.1 s. The main menu then loads and the logo object goes with the old scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void LogoFadesFromFourSecondsAndLoadsMainMenuAtSeven()
    {
        SceneManager.LoadScene("logo");
        GameObject logo = new GameObject("logo");
        SpriteRenderer sprite = logo.AddComponent<SpriteRenderer>();
        logo.AddComponent<logocolor>();
        logostart start = Make<logostart>();
        Host.Frame(0f);

        Color[] colours = { Color.red, Color.white, Color.blue, Color.green, Color.yellow, Color.magenta, Color.cyan };
        Assert.Contains(sprite.color, colours);
        Host.Run(3.9f);
        Assert.False(start.fade);
        Host.Run(0.2f);
        Assert.True(start.fade);
        // The fade starts at about 4 s; AssertLoads is given 2.8 s more for the main menu.
        AssertLoads("logo", 2.8f, "mainmenu");
        Assert.True(logo == null);
    }
}
