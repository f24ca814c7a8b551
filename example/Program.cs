/*
 * Plays the drive without physics: after starting the game it drives at speed 50 for three
 * simulated seconds, printing the state after each, then delivers the checkpoint trigger by hand.
 */
using UnityEngine;

// Does the engine's part: starts at the menu, loads level 1, drives to the checkpoint.
Engine.LevelBuilder = Level.Build;
Application.LoadLevel(0);
Engine.RunFrame(0.02f);
Object.FindObjectOfType<MainMenu>().StartGame();

var stats = Object.FindObjectOfType<carStatsBox>();
var shop = Object.FindObjectOfType<ShopManager>();
void Show(string when)
{
    System.Console.WriteLine($"{when}: money {shop.money}, time left {MissionManager.Instance.rateTime:0.0} s, fuel {stats.FuelCurrent:0.0}, health {stats.HpCurrent:0}, " +
        $"message \"{GameManager.Instance.MissText.GetComponent<UnityEngine.UI.Text>().text}\", lose window {(GameManager.Instance.loseWindow.activeSelf ? "up" : "hidden")}");
}

// This frame runs the drive's Start methods, which read the saved money and set up the car's
// stats.
Engine.RunFrame(0.02f);
Show("start");
stats.GetComponent<RCCCarControllerV2>().speed = 50;
for (int second = 1; second <= 3; second++)
{
    // Fifty frames of 0.02 s make one second.
    for (int i = 0; i < 50; i++) Engine.RunFrame(0.02f);
    Show($"{second} s at speed 50");
}
stats.gameObject.SendMessage("OnTriggerEnter", GameObject.Find("Checkpoint").GetComponent<Collider>());
Show("checkpoint");
