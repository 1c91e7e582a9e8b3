// Runs the program's jobs through _SmallBasicProgram itself. Its private fields are set and read
// by reflection, and only lower bounds on time are asserted.
public sealed class SmallBasicProgramTests {
    private static System.Reflection.FieldInfo Field(string name) {
        return typeof(_SmallBasicProgram).GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
    }

    private static void Set(string name, Microsoft.SmallBasic.Library.Primitive value) {
        Field(name).SetValue(null, value);
    }

    private static double Number(string name) {
        return double.Parse(Field(name).GetValue(null).ToString(), System.Globalization.CultureInfo.InvariantCulture);
    }

    // Puts the balloon at x, y, asks the running loop for a new direction and waits until it has
    // picked one on both axes.
    private static void Turn(double x, double y) {
        Set("balloonDeltaX", 0d);
        Set("balloonX", x);
        Set("balloonY", y);
        Set("currentStep", 50d);
        while (Number("balloonDeltaX") == 0d) {
            System.Threading.Thread.Sleep(1);
        }
    }

    [Xunit.Fact]
    public void CreateBalloonPlacesItInBounds() {
        Set("windowPadding", 50d);
        for (int i = 0; i < 200; i++) {
            _SmallBasicProgram.createBalloon();
            Xunit.Assert.InRange(Number("balloonX"), 1d, 210d);
            Xunit.Assert.InRange(Number("balloonY"), 51d, 430d);
        }
    }

    [Xunit.Fact]
    public void MainMovesTheBalloonInStepsOfTwoAndTurnsItBackUntilTheGameIsWon() {
        System.Console.SetIn(System.IO.TextReader.Null);
        Set("gameWon", "");
        System.Threading.Thread thread = new System.Threading.Thread(_SmallBasicProgram._Main);
        thread.IsBackground = true;
        thread.Start();
        while (Field("gameWon").GetValue(null).ToString() != "False") {
            System.Threading.Thread.Sleep(1);
        }
        double placedX = Number("balloonX");
        double placedY = Number("balloonY");
        System.Threading.Thread.Sleep(300);
        double movedX = Number("balloonX") - placedX;
        double movedY = Number("balloonY") - placedY;

        // Past the left and bottom edges, the next new direction heads back in on both axes.
        Turn(-1000d, 10000d);
        double turnedX = Number("balloonDeltaX");
        double turnedY = Number("balloonDeltaY");

        // In the middle of a 640 wide window neither edge holds X, so it turns right at times.
        double middleX = 0d;
        for (int i = 0; i < 100 && middleX != 2d; i++) {
            Turn(320d, 240d);
            middleX = Number("balloonDeltaX");
        }
        Set("gameWon", "True");
        Xunit.Assert.True(thread.Join(5000));
        Xunit.Assert.NotEqual(0d, movedX);
        Xunit.Assert.NotEqual(0d, movedY);
        Xunit.Assert.Equal(0d, movedX % 2d);
        Xunit.Assert.Equal(0d, movedY % 2d);
        Xunit.Assert.Equal(2d, turnedX);
        Xunit.Assert.Equal(-2d, turnedY);
        Xunit.Assert.Equal(2d, middleX);
    }

    [Xunit.Fact]
    public void FrameRateWaitsOutTheFrameOrReportsTheDelay() {
        System.IO.StringWriter output = new System.IO.StringWriter();
        System.Console.SetOut(output);
        System.Diagnostics.Stopwatch stopwatch = System.Diagnostics.Stopwatch.StartNew();
        Set("start", Microsoft.SmallBasic.Library.Clock.ElapsedMilliseconds);
        _SmallBasicProgram.frameRate();
        Xunit.Assert.True(stopwatch.Elapsed.TotalMilliseconds >= 1000d / 60d);
        Xunit.Assert.Equal("", output.ToString());

        Set("start", Microsoft.SmallBasic.Library.Clock.ElapsedMilliseconds - 100d);
        _SmallBasicProgram.frameRate();
        string line = output.ToString().Trim();
        Xunit.Assert.StartsWith("delay = ", line);
        Xunit.Assert.True(double.Parse(line.Substring(8), System.Globalization.CultureInfo.InvariantCulture) < 0d);
    }

    [Xunit.Fact]
    public void GetRandSignGivesBothSignsAndNothingElse() {
        System.Collections.Generic.HashSet<double> signs = new System.Collections.Generic.HashSet<double>();
        for (int i = 0; i < 100; i++) {
            _SmallBasicProgram.getRandSign();
            signs.Add(Number("sign"));
        }
        Xunit.Assert.Equal(new System.Collections.Generic.HashSet<double> { -1d, 1d }, signs);
    }
}
