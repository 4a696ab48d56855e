/*
 * Runs a short, shared vibration pulse on the pads of the first numPlayers entries. TurnOn starts
 * full-strength vibration if vibration is allowed and restarts the 0.15 s timer. Update turns the
 * pulse off once that time passes without another TurnOn. All state is static, so every caller
 * shares one pulse.
 */
using Microsoft.Xna.Framework.Input;

namespace BlazeIt
{
    static class VibrationManager
    {
        private static bool allowed_ = true;
        public static bool Allowed
        {
            get { return allowed_; }
            set { allowed_ = value; }
        }

        private static bool on_ = false;
        private static float timer_ = 0.0f;
        private static float time_ = 0.15f;

        public static void TurnOn(InputManager[] inputs, int numPlayers)
        {
            if (allowed_)
            {
                // A call while the pulse is already on skips SetVibration but still resets the
                // timer, so repeated calls lengthen the pulse.
                if (!on_)
                {
                    on_ = true;

                    for (int p = 0; p < numPlayers; p++)
                    {
                        GamePad.SetVibration(inputs[p].PlayerIndex, 1.0f, 1.0f);
                    }
                }

                timer_ = 0.0f;
            }
        }

        /// <summary>
        /// TurnOff ignores allowed_, so a pulse that is on still stops after Allowed is cleared.
        /// </summary>
        public static void TurnOff(InputManager[] inputs, int numPlayers)
        {
            if (on_)
            {
                on_ = false;

                for (int p = 0; p < numPlayers; p++)
                {
                    GamePad.SetVibration(inputs[p].PlayerIndex, 0.0f, 0.0f);
                }
            }
        }

        public static void Update(float dt, InputManager[] inputs, int numPlayers)
        {
            if (on_)
            {
                timer_ += dt;
                if (timer_ >= time_)
                {
                    TurnOff(inputs, numPlayers);
                }
            }
        }
    }
}
