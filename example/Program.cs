// The host's part: plays Unity for the game, headless. It builds the scene's objects, runs the
// player loop for the number of frames given on the command line, then sends pause and quit.
using System;
using UnityEngine;
using Zalvevex;
using Zalvevex.Common;
using Zenject;

var frames = args.Length > 0 ? int.Parse(args[0]) : 300;
var scene = new GameObject("Scene");
scene.SetActive(false);
var context = Add<SceneContext>("SceneContext");
var game = Add<GameInstaller>("GameInstaller");
game.applicationEventService = Add<ApplicationEventService>("ApplicationEventService");
var updates = Add<UpdateManagerInstaller>("UpdateManager");
updates.updateManager = updates.gameObject.AddComponent<UpdateManager>();
context.Installers.Add(game);
context.Installers.Add(updates);
Add<ModalWindowRoot>("ModalWindowRoot");
Add<GameController>("GameController");
scene.SetActive(true);

for (var i = 0; i < frames; i++)
{
    Engine.RunFrame(1f / 60f);
}
Engine.SendApplicationPause(true);
Engine.SendApplicationQuit();

var meta = Contexts.sharedInstance.meta;
Console.WriteLine($"Ran {frames} frames: state {meta.gameState.current}, stage {meta.stage.value}, highscore {meta.highscore.value}, " +
    $"ads watched {meta.adsWatched.value}, logins in a row {meta.loginsInARow.value}, skin {meta.skin.value}; saved in {Application.persistentDataPath}");

T Add<T>(string name) where T : Component
{
    var child = new GameObject(name);
    child.transform.SetParent(scene.transform, false);
    return child.AddComponent<T>();
}
