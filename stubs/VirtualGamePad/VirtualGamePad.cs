// Stand-in for the Xbox 360 controller, which these machines do not have. It adds SDL2 virtual game
// controllers to the game's own process, so that MonoGame's GamePad.GetState sees them as plugged-in
// pads (the first attached is PlayerIndex.One, and so on) with their buttons, sticks and triggers.
// Tests call VirtualController directly; a run loads this library as a .NET startup hook
// (DOTNET_STARTUP_HOOKS), which attaches GAMEPAD_COUNT pads and plays the script named by GAMEPAD_SCRIPT.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;

namespace VirtualGamePad
{
    public sealed class VirtualController
    {
        // SDL's game controller buttons, in the order of their indices
        private static readonly string[] buttonNames_ = { "A", "B", "X", "Y", "Back", "Guide", "Start", "LeftStick", "RightStick",
            "LeftShoulder", "RightShoulder", "DPadUp", "DPadDown", "DPadLeft", "DPadRight" };
        private static readonly List<VirtualController> controllers_ = new List<VirtualController>();
        private const int PressMilliseconds = 100;

        private readonly object lock_ = new object();
        private readonly bool[] buttons_ = new bool[15];
        private readonly long[] releaseTimes_ = new long[15];
        private readonly short[] axes_ = { 0, 0, 0, 0, short.MinValue, short.MinValue };
        private IntPtr joystick_;
        private int lowRumble_;
        private int highRumble_;

        private VirtualController()
        {
        }

        // Rumble strength of the motors, 0..1, as the game last set it
        public float LowFrequencyRumble { get { return lowRumble_ / 65535.0f; } }
        public float HighFrequencyRumble { get { return highRumble_ / 65535.0f; } }

        // Plugs in one more pad; SDL must have been initialised by the game.
        public static unsafe VirtualController Attach()
        {
            VirtualController controller = new VirtualController();
            int index;
            lock (controllers_)
            {
                index = controllers_.Count;
                controllers_.Add(controller);
            }

            SDL_VirtualJoystickDesc desc = new SDL_VirtualJoystickDesc();
            desc.version = 1;
            desc.type = 1;
            desc.naxes = 6;
            desc.nbuttons = 15;
            desc.name = Marshal.StringToHGlobalAnsi("Virtual Controller " + (index + 1));
            desc.userdata = (IntPtr)index;
            desc.Update = (IntPtr)(delegate* unmanaged[Cdecl]<IntPtr, void>)&Update;
            desc.Rumble = (IntPtr)(delegate* unmanaged[Cdecl]<IntPtr, ushort, ushort, int>)&Rumble;

            int deviceIndex = SDL_JoystickAttachVirtualEx(ref desc);
            if (deviceIndex < 0)
            {
                throw new InvalidOperationException("SDL_JoystickAttachVirtualEx failed: " + Marshal.PtrToStringAnsi(SDL_GetError()));
            }
            controller.joystick_ = SDL_JoystickOpen(deviceIndex);
            return controller;
        }

        public static bool IsSdlInitialized()
        {
            return SDL_WasInit(0x200 | 0x2000) != 0;
        }

        public static int ButtonIndex(string name)
        {
            return Array.IndexOf(buttonNames_, name);
        }

        public void SetButton(string name, bool down)
        {
            int button = CheckedButtonIndex(name);
            lock (lock_)
            {
                buttons_[button] = down;
                releaseTimes_[button] = 0;
            }
        }

        // Down for a few frames, then up.
        public void Press(string name)
        {
            int button = CheckedButtonIndex(name);
            lock (lock_)
            {
                buttons_[button] = true;
                releaseTimes_[button] = Environment.TickCount64 + PressMilliseconds;
            }
        }

        // x and y in -1..1 as XNA reads them (up is positive)
        public void SetStick(bool left, float x, float y)
        {
            lock (lock_)
            {
                axes_[left ? 0 : 2] = ToAxis(x);
                axes_[left ? 1 : 3] = ToAxis(-y);
            }
        }

        // value in 0..1
        public void SetTrigger(bool left, float value)
        {
            lock (lock_)
            {
                axes_[left ? 4 : 5] = ToAxis(Math.Clamp(value, 0.0f, 1.0f) * 2.0f - 1.0f);
            }
        }

        private static int CheckedButtonIndex(string name)
        {
            int button = ButtonIndex(name);
            if (button < 0)
            {
                throw new ArgumentException("no such button: " + name);
            }
            return button;
        }

        private static short ToAxis(float value)
        {
            return (short)Math.Round(Math.Clamp(value, -1.0f, 1.0f) * (value < 0 ? 32768.0f : 32767.0f));
        }

        // SDL calls this on the game's thread while it pumps events, with its joystick lock held.
        private void Apply()
        {
            if (joystick_ == IntPtr.Zero)
            {
                return;
            }
            lock (lock_)
            {
                long now = Environment.TickCount64;
                for (int i = 0; i < buttons_.Length; i++)
                {
                    if (releaseTimes_[i] != 0 && now >= releaseTimes_[i])
                    {
                        buttons_[i] = false;
                        releaseTimes_[i] = 0;
                    }
                    SDL_JoystickSetVirtualButton(joystick_, i, (byte)(buttons_[i] ? 1 : 0));
                }
                for (int i = 0; i < axes_.Length; i++)
                {
                    SDL_JoystickSetVirtualAxis(joystick_, i, axes_[i]);
                }
            }
        }

        private static VirtualController FromUserData(IntPtr userdata)
        {
            lock (controllers_)
            {
                return controllers_[(int)userdata];
            }
        }

        [UnmanagedCallersOnly(CallConvs = new[] { typeof(CallConvCdecl) })]
        private static void Update(IntPtr userdata)
        {
            FromUserData(userdata).Apply();
        }

        [UnmanagedCallersOnly(CallConvs = new[] { typeof(CallConvCdecl) })]
        private static int Rumble(IntPtr userdata, ushort low, ushort high)
        {
            // Only stores the motor strengths for LowFrequencyRumble and HighFrequencyRumble and
            // reports success, so nothing vibrates as it would on a physical pad.
            VirtualController controller = FromUserData(userdata);
            controller.lowRumble_ = low;
            controller.highRumble_ = high;
            return 0;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct SDL_VirtualJoystickDesc
        {
            public ushort version;
            public ushort type;
            public ushort naxes;
            public ushort nbuttons;
            public ushort nhats;
            public ushort vendor_id;
            public ushort product_id;
            public ushort padding;
            public uint button_mask;
            public uint axis_mask;
            public IntPtr name;
            public IntPtr userdata;
            public IntPtr Update;
            public IntPtr SetPlayerIndex;
            public IntPtr Rumble;
            public IntPtr RumbleTriggers;
            public IntPtr SetLED;
            public IntPtr SendEffect;
        }

        private const string Sdl = "libSDL2-2.0.so.0";

        [DllImport(Sdl)]
        private static extern uint SDL_WasInit(uint flags);

        [DllImport(Sdl)]
        private static extern int SDL_JoystickAttachVirtualEx(ref SDL_VirtualJoystickDesc desc);

        [DllImport(Sdl)]
        private static extern IntPtr SDL_JoystickOpen(int deviceIndex);

        [DllImport(Sdl)]
        private static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);

        [DllImport(Sdl)]
        private static extern int SDL_JoystickSetVirtualAxis(IntPtr joystick, int axis, short value);

        [DllImport(Sdl)]
        private static extern IntPtr SDL_GetError();
    }

    // Plays a script of pad actions, one a line (see the README).
    public static class GamePadScript
    {
        public static void Play(TextReader reader, VirtualController[] pads)
        {
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                {
                    continue;
                }
                if (!Run(words, pads))
                {
                    Console.Error.WriteLine("gamepad script: cannot read '" + line + "'");
                }
            }
        }

        private static bool Run(string[] words, VirtualController[] pads)
        {
            float seconds;
            if (words[0] == "wait" && words.Length == 2 && TryNumber(words[1], out seconds))
            {
                Thread.Sleep(TimeSpan.FromSeconds(seconds));
                return true;
            }

            int pad = 1;
            int at = 0;
            if (int.TryParse(words[0], out pad))
            {
                at = 1;
            }
            else
            {
                pad = 1;
            }
            if (pad < 1 || pad > pads.Length || words.Length < at + 2)
            {
                return false;
            }

            VirtualController controller = pads[pad - 1];
            string action = words[at];
            string[] args = words[(at + 1)..];
            float x, y;
            if ((action == "press" || action == "hold" || action == "release") && args.Length == 1 && VirtualController.ButtonIndex(args[0]) >= 0)
            {
                if (action == "press")
                {
                    controller.Press(args[0]);
                }
                else
                {
                    controller.SetButton(args[0], action == "hold");
                }
                return true;
            }
            if (action == "stick" && args.Length == 3 && (args[0] == "left" || args[0] == "right") && TryNumber(args[1], out x) && TryNumber(args[2], out y))
            {
                controller.SetStick(args[0] == "left", x, y);
                return true;
            }
            if (action == "trigger" && args.Length == 2 && (args[0] == "left" || args[0] == "right") && TryNumber(args[1], out x))
            {
                controller.SetTrigger(args[0] == "left", x);
                return true;
            }
            return false;
        }

        private static bool TryNumber(string text, out float value)
        {
            return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }
    }
}

// Loaded by DOTNET_STARTUP_HOOKS: acts only in the process that loads MonoGame.
public static class StartupHook
{
    private static int started_;

    public static void Initialize()
    {
        AppDomain.CurrentDomain.AssemblyLoad += (sender, e) =>
        {
            if (e.LoadedAssembly.GetName().Name == "MonoGame.Framework" && Interlocked.Exchange(ref started_, 1) == 0)
            {
                Thread thread = new Thread(Run);
                thread.IsBackground = true;
                thread.Start();
            }
        };
    }

    private static void Run()
    {
        while (!VirtualGamePad.VirtualController.IsSdlInitialized())
        {
            Thread.Sleep(50);
        }

        int count;
        if (!int.TryParse(Environment.GetEnvironmentVariable("GAMEPAD_COUNT"), out count))
        {
            count = 1;
        }
        VirtualGamePad.VirtualController[] pads = new VirtualGamePad.VirtualController[Math.Clamp(count, 1, 4)];
        for (int i = 0; i < pads.Length; i++)
        {
            pads[i] = VirtualGamePad.VirtualController.Attach();
        }

        string script = Environment.GetEnvironmentVariable("GAMEPAD_SCRIPT");
        if (!string.IsNullOrEmpty(script))
        {
            try
            {
                using (StreamReader reader = File.OpenText(script))
                {
                    VirtualGamePad.GamePadScript.Play(reader, pads);
                }
            }
            catch (IOException e)
            {
                Console.Error.WriteLine("gamepad script: " + e.Message);
            }
        }
    }
}
