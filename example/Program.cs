// The start: the host's part for the first scene, the logo. It makes what that scene holds, as the
// Inspector would set it, then runs frames of game time until the engine loads mainmenu.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

const float frame = 1f / 60f;

SceneManager.LoadScene("logo");
Console.WriteLine($"{Time.time:0.00} s: scene {SceneManager.GetActiveScene().name} loaded");

new GameObject("GlobalCont").AddComponent<GlobalCont>();
GameObject logo = new GameObject("logo");
SpriteRenderer sprite = logo.AddComponent<SpriteRenderer>();
logo.AddComponent<logocolor>();
logostart fade = new GameObject("fade").AddComponent<logostart>();
fade.fadeTexture = new Texture();

// A first frame of no length runs Start at game time 0.
Host.Frame(0f);
Console.WriteLine($"{Time.time:0.00} s: logo colour {sprite.color}");

bool fading = false;
while (SceneManager.GetActiveScene().name == "logo")
{
    if (fade.fade && !fading)
    {
        fading = true;
        Console.WriteLine($"{Time.time:0.00} s: fade starts");
    }
    Host.Frame(frame);
}
Console.WriteLine($"{Time.time:0.00} s: scene {SceneManager.GetActiveScene().name} loaded");
