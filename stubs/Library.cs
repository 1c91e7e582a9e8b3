// Stands in for the Small Basic library: the clock, random numbers, waiting, the text window and
// the program's start and end.
namespace Microsoft.SmallBasic.Library {
    public static class Clock {
        private static readonly System.Diagnostics.Stopwatch stopwatch = System.Diagnostics.Stopwatch.StartNew();

        // Steady milliseconds, with fractions, since the library was first used.
        public static Primitive ElapsedMilliseconds {
            get { return stopwatch.Elapsed.TotalMilliseconds; }
        }
    }

    public static class Math {
        private static readonly System.Random random = new System.Random();

        // Returns a whole number from 1 to maxNumber.
        public static Primitive GetRandomNumber(Primitive maxNumber) {
            return random.Next((int)maxNumber.ToNumber()) + 1;
        }
    }

    public static class Program {
        // Waits at least the given number of milliseconds.
        public static void Delay(Primitive milliseconds) {
            System.Threading.Thread.Sleep((int)System.Math.Ceiling(milliseconds.ToNumber()));
        }
    }

    public static class TextWindow {
        private static bool visible;

        public static void WriteLine(Primitive data) {
            visible = true;
            System.Console.WriteLine(data);
        }

        // Waits for a line of input when something was written. At the end of input it returns at once.
        public static void PauseIfVisible() {
            if (visible) {
                System.Console.ReadLine();
            }
        }
    }

    namespace Internal {
        public static class SmallBasicApplication {
            // Nothing is needed at the start: the graphics window opens the first time it is used.
            public static void BeginProgram() {
            }

            // Nothing is needed at the end: the window's foreground thread keeps it open until it is closed.
            public static void EndProgram() {
            }
        }
    }
}
