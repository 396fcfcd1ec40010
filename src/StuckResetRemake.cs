using MelonLoader;
using UnityEngine;
using UnityEngine.InputSystem;

[assembly: MelonInfo(typeof(StuckResetRemake.StuckResetRemake), "StuckResetRemake", "1.0.0", null)]

namespace StuckResetRemake
{
    /// <summary>
    /// Runs the reset from fixed updates, so the hold is measured in physics steps; the input
    /// actions are only enabled in the two named scenes.
    /// </summary>
    public class StuckResetRemake : MelonMod
    {
        private float currentTime;
        private readonly float timer = 2.0f; // takes 2 seconds to trigger when you hold both triggers

        private readonly InputAction leftInput = new(binding: "<XRController>{LeftHand}/joystickClicked");
        private readonly InputAction rightInput = new(binding: "<XRController>{RightHand}/joystickClicked");

        public override void OnSceneWasLoaded(int buildIndex, string sceneName)
        {
            // My reason for disabling the inputs here instead of on the mainmenu is that this happens first.
            if (sceneName != "Park" && sceneName != "Gym")
            {
                //Disable down here
                leftInput.Disable();
                // Disabled actions read as zero, so the timer branch can't advance outside Park
                // and Gym.
                rightInput.Disable();
                MelonLogger.Msg("Inputs Disabled. Scene:  " + sceneName);
            }
            else
            {
                //enable down here
                leftInput.Enable();
                rightInput.Enable();
                MelonLogger.Msg("Inputs Enabled. Scene: " + sceneName);
            }

        }

        public override void OnFixedUpdate()
        {
            // IF The left and right are pressed AND the left input is enabled (MODS ARE BABIES AND HAVE TO BE ENABLED, I had to do this check.
            if (rightInput.ReadValue<float>() >= 0.999f && leftInput.ReadValue<float>() >= 0.999f && leftInput.enabled)
            {
                // Accumulates fixed steps while both sticks stay fully pressed; at 0.02s per step
                // the reset fires on roughly the 101st consecutive step.
                currentTime += Time.fixedDeltaTime;
                // Strictly greater, so exactly 2.0 seconds of hold does not yet trigger.
                if (currentTime > timer) // IF You have it held down for longer than 2 seconds
                {
                    // Sometimes when you die you still are holding the triggers, reset the timer immediately on success
                    currentTime = 0f;

                    //Reset's whatever user is tied to this Component, I'm assuming it's the local user because the code doesn't get to it if it's paused.
                    Il2CppRUMBLE.Players.Subsystems.PlayerResetSystem Comp = GameObject.Find("Game Instance/Initializable/PlayerManager").GetComponent<Il2CppRUMBLE.Managers.PlayerManager>().localPlayer.Controller.gameObject.GetComponent<Il2CppRUMBLE.Players.Subsystems.PlayerResetSystem>();
                    // Resets the controller of the local player found through the PlayerManager
                    // object path.
                    Comp.ResetPlayerController();
                    MelonLogger.Msg("Reset Player.");
                }
            }
            else //If you let go, reset the timer
            {
                // Any release, even one step, restarts the count from zero.
                currentTime = 0f;
            }
        }
    }
}
