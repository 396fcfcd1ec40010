/*
 * The tests build the local player and create the mod from the type named by its assembly's
 * MelonInfo attribute, then set both stick values and call its fixed update step by step, counting
 * resets.
 */
using System.Reflection;
using Il2CppRUMBLE.Managers;
using MelonLoader;
using UnityEngine.InputSystem;
using Xunit;

public class StuckResetRemakeTests
{
    private readonly Il2CppRUMBLE.Players.Subsystems.PlayerResetSystem player = PlayerManager.MakeLocalPlayer();
    private readonly MelonMod mod = (MelonMod)Activator.CreateInstance(typeof(StuckResetRemake.StuckResetRemake).Assembly.GetCustomAttribute<MelonInfoAttribute>().Type);

    /// <summary>
    /// The stick values are set once, before the loop, so every step sees them; the default 1 reads
    /// as fully clicked.
    /// </summary>
    private void Steps(int count, float left = 1f, float right = 1f)
    {
        InputAction.Controls["<XRController>{LeftHand}/joystickClicked"] = left;
        InputAction.Controls["<XRController>{RightHand}/joystickClicked"] = right;
        for (var step = 0; step < count; step++)
        {
            mod.OnFixedUpdate();
        }
    }

    [Fact]
    public void OnlyParkAndGymEnableTheInputs()
    {
        mod.OnSceneWasLoaded(0, "Gym");
        // 101 Gym steps give the single reset asserted below; the 300 steps after Lobby add none.
        Steps(101);
        mod.OnSceneWasLoaded(0, "Park");
        mod.OnSceneWasLoaded(0, "Lobby");
        Steps(300);
        Assert.Equal(1, player.Resets);
    }

    [Fact]
    public void HoldingBothSticksPastTwoSecondsResets()
    {
        mod.OnSceneWasLoaded(0, "Park");
        // At 0.02 a step, 100 steps make exactly two seconds without a reset; the 101st resets.
        Steps(100);
        Assert.Equal(0, player.Resets);
        Steps(1);
        Assert.Equal(1, player.Resets);
        // The count starts again after a reset, and after either stick reads below 0.999.
        Steps(100);
        Steps(1, left: 0.998f);
        Steps(100);
        Steps(1, right: 0.998f);
        Steps(100);
        Assert.Equal(1, player.Resets);
        Steps(1);
        Assert.Equal(2, player.Resets);
    }
}
