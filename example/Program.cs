// The start: the loader's and the game's part. Arguments: scene, steps held.
using System.Reflection;
using MelonLoader;
using UnityEngine.InputSystem;

var player = Il2CppRUMBLE.Managers.PlayerManager.MakeLocalPlayer();
var mod = (MelonMod)Activator.CreateInstance(Assembly.Load("StuckResetRemake").GetCustomAttribute<MelonInfoAttribute>().Type);
mod.OnSceneWasLoaded(0, args[0]);
InputAction.Controls["<XRController>{LeftHand}/joystickClicked"] = 1f;
InputAction.Controls["<XRController>{RightHand}/joystickClicked"] = 1f;
for (var step = 0; step < int.Parse(args[1]); step++)
{
    mod.OnFixedUpdate();
}
Console.WriteLine("Resets: " + player.Resets);
