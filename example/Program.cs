// The host: does Unity's part for the game's scripts. It registers the levels and prefabs (Levels), loads
// Menu and runs the commands typed on standard input (Commands) until it ends; then the application quits.
using UnityEngine;

Levels.Register();
Application.LoadLevel("Menu");
string line;
while ((line = System.Console.ReadLine()) != null && Commands.Execute(line)) {
}
Engine.Quit();
