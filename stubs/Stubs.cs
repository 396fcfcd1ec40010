// Plain stand-ins for the loader, the engine and the game, which no registry serves.
using Il2CppRUMBLE.Players.Subsystems;
using UnityEngine;

namespace MelonLoader
{
    public abstract class MelonMod
    {
        public abstract void OnSceneWasLoaded(int buildIndex, string sceneName);

        public abstract void OnFixedUpdate();
    }

    public static class MelonLogger
    {
        public static void Msg(string text) => Console.WriteLine(text);
    }

    public class MelonInfoAttribute : Attribute
    {
        public readonly Type Type;

        public MelonInfoAttribute(Type type, string name, string version, string author) => Type = type;
    }
}

namespace UnityEngine
{
    public static class Time
    {
        // The engine's default physics step.
        public static float fixedDeltaTime = 0.02f;
    }

    public class Component
    {
        public GameObject gameObject;
    }

    public class GameObject
    {
        private static readonly Dictionary<string, GameObject> objects = new();
        private readonly List<Component> components = new();

        public GameObject(string path) => objects[path] = this;

        /// <summary>
        /// A path that was never registered throws here, unlike Unity, where Find gives null when
        /// no object matches.
        /// </summary>
        public static GameObject Find(string path) => objects[path];

        public T AddComponent<T>() where T : Component, new()
        {
            components.Add(new T { gameObject = this });
            return (T)components[^1];
        }

        /// <summary>
        /// With no component of type T, First throws in this stub, unlike Unity, whose GetComponent
        /// gives null.
        /// </summary>
        public T GetComponent<T>() => components.OfType<T>().First();
    }
}

namespace UnityEngine.InputSystem
{
    public class InputAction
    {
        // The controllers: a value for each binding path.
        public static readonly Dictionary<string, float> Controls = new();
        private readonly string binding;
        public bool enabled;

        public InputAction(string binding) => this.binding = binding;

        public void Enable() => enabled = true;

        public void Disable() => enabled = false;

        public T ReadValue<T>() => (T)(object)(enabled ? Controls.GetValueOrDefault(binding) : 0f);
    }
}

namespace Il2CppRUMBLE.Players.Subsystems
{
    public class PlayerResetSystem : Component
    {
        public int Resets;

        public void ResetPlayerController() => Resets++;
    }
}

namespace Il2CppRUMBLE.Managers
{
    public class Player
    {
        public Component Controller;
    }

    public class PlayerManager : Component
    {
        public Player localPlayer;

        // The game's part: the local player, whose controller carries the reset system.
        public static PlayerResetSystem MakeLocalPlayer()
        {
            GameObject controller = new("Player Controller");
            new GameObject("Game Instance/Initializable/PlayerManager").AddComponent<PlayerManager>().localPlayer = new() { Controller = controller.AddComponent<Component>() };
            return controller.AddComponent<PlayerResetSystem>();
        }
    }
}
