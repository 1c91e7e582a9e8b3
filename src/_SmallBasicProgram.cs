/// <summary>
/// Moves a small circle around the graphics window in a random walk for as long as gameWon stays
/// "False". _Main sets the size, speed and padding, then calls createBalloon to draw and place the
/// shape. Each loop pass records start, lets frameRate wait out the rest of a roughly 16.7 ms
/// frame, and every 50 steps picks new signed deltas through getRandSign. It then moves the shape
/// by those deltas. All state lives in shared static fields, so createBalloon must run after the
/// sizes and padding are set, and getRandSign's result is read back from sign.
/// </summary>
internal sealed class _SmallBasicProgram {
    private static Microsoft.SmallBasic.Library.Primitive balloonWidth;
    private static Microsoft.SmallBasic.Library.Primitive balloonHeight;
    private static Microsoft.SmallBasic.Library.Primitive balloonSpeed;
    private static Microsoft.SmallBasic.Library.Primitive stepsTillBalloonChangesDirection;
    private static Microsoft.SmallBasic.Library.Primitive windowPadding;
    private static Microsoft.SmallBasic.Library.Primitive currentStep;
    private static Microsoft.SmallBasic.Library.Primitive gameWon;
    private static Microsoft.SmallBasic.Library.Primitive start;
    private static Microsoft.SmallBasic.Library.Primitive graphicsWindowHeight;
    private static Microsoft.SmallBasic.Library.Primitive balloonY;
    private static Microsoft.SmallBasic.Library.Primitive sign;
    private static Microsoft.SmallBasic.Library.Primitive balloonDeltaY;
    private static Microsoft.SmallBasic.Library.Primitive balloonX;
    private static Microsoft.SmallBasic.Library.Primitive graphicsWindowWidth;
    private static Microsoft.SmallBasic.Library.Primitive balloonDeltaX;
    private static Microsoft.SmallBasic.Library.Primitive balloon;
    private static Microsoft.SmallBasic.Library.Primitive x;
    private static Microsoft.SmallBasic.Library.Primitive delay;
    internal static void _Main() {
        Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.BeginProgram();
        balloonWidth = (Microsoft.SmallBasic.Library.Primitive)20d;
        balloonHeight = (Microsoft.SmallBasic.Library.Primitive)20d;
        balloonSpeed = (Microsoft.SmallBasic.Library.Primitive)2d;
        stepsTillBalloonChangesDirection = (Microsoft.SmallBasic.Library.Primitive)50d;
        windowPadding = (Microsoft.SmallBasic.Library.Primitive)50d;
        createBalloon();
        // Starting at the threshold means the first pass increments to 51, which is at least 50,
        // so directions are chosen before the first move.
        currentStep = stepsTillBalloonChangesDirection;
        gameWon = (Microsoft.SmallBasic.Library.Primitive)"False";
        while (true) {
            if (!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(gameWon == (Microsoft.SmallBasic.Library.Primitive)"False")) {
                break;
            }
            // frameRate runs right after this, so it measures time since this line; its wait pads
            // each pass toward 1000 / 60 ms.
            start = Microsoft.SmallBasic.Library.Clock.ElapsedMilliseconds;
            frameRate();
            currentStep += (Microsoft.SmallBasic.Library.Primitive)1d;
            if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((currentStep >= stepsTillBalloonChangesDirection))) {
                getRandSign();

                // pick a new balloonDeltaY, turning back near the edges
                graphicsWindowHeight = Microsoft.SmallBasic.Library.GraphicsWindow.Height;
                // The bounds check overrides the random sign. For example, a height of 480 pushes
                // down when Y is at most 50 and up when Y is at least 430.
                if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((balloonY <= windowPadding))) {
                    sign = (Microsoft.SmallBasic.Library.Primitive)1d;
                }
                if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((balloonY >= graphicsWindowHeight - windowPadding))) {
                    sign = -(Microsoft.SmallBasic.Library.Primitive)1d;
                }
                // With speed 2, the delta is either 2 or -2 pixels per pass.
                balloonDeltaY = sign * balloonSpeed;
                currentStep = (Microsoft.SmallBasic.Library.Primitive)0d;
                getRandSign();

                // pick a new balloonDeltaX, turning back near the edges
                graphicsWindowWidth = Microsoft.SmallBasic.Library.GraphicsWindow.Width;
                if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((balloonX <= windowPadding))) {
                    sign = (Microsoft.SmallBasic.Library.Primitive)1d;
                }
                // The right bound is the width minus the padding. For example, a width of 640 gives
                // 640 - 50 = 590.
                if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((balloonX >= graphicsWindowWidth - windowPadding))) {
                    sign = -(Microsoft.SmallBasic.Library.Primitive)1d;
                }
                balloonDeltaX = sign * balloonSpeed;
                currentStep = (Microsoft.SmallBasic.Library.Primitive)0d;
            }
            // Between direction changes the shape keeps moving. Fifty passes at 2 pixels each
            // cover 100 pixels, which is more than the 50-pixel padding.
            balloonY += balloonDeltaY;
            balloonX += balloonDeltaX;
            Microsoft.SmallBasic.Library.Shapes.Move(balloon, balloonX, balloonY);
        }
        // The wait happens only if the text window is showing, as it would be after frameRate
        // prints a delay.
        Microsoft.SmallBasic.Library.TextWindow.PauseIfVisible();
        Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.EndProgram();
    }
    internal static void createBalloon() {
        // Uses balloonWidth, balloonHeight and windowPadding, so _Main must set these before
        // calling.
        balloon = Microsoft.SmallBasic.Library.Shapes.AddEllipse(balloonWidth, balloonHeight);

        // Place balloon in bounds
        graphicsWindowWidth = Microsoft.SmallBasic.Library.GraphicsWindow.Width;
        // GetRandomNumber(n) returns an integer from 1 to n. For example, a width of 640 gives an
        // X from 1 to 210.
        balloonX = Microsoft.SmallBasic.Library.Math.GetRandomNumber(graphicsWindowWidth / 4d + windowPadding);
        graphicsWindowHeight = Microsoft.SmallBasic.Library.GraphicsWindow.Height;
        // Y ranges from padding + 1 to height - padding. For example, a height of 480 gives
        // GetRandomNumber(380) + 50, which is 51 to 430.
        balloonY = Microsoft.SmallBasic.Library.Math.GetRandomNumber(graphicsWindowHeight - windowPadding * 2d) + windowPadding;
        Microsoft.SmallBasic.Library.Shapes.Move(balloon, balloonX, balloonY);
    }
    internal static void getRandSign() {
        // x is 1 or 2; a 1 gives sign 1 and a 2 gives -1, so each direction has an even chance.
        x = Microsoft.SmallBasic.Library.Math.GetRandomNumber((Microsoft.SmallBasic.Library.Primitive)2d);
        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(x == (Microsoft.SmallBasic.Library.Primitive)1d)) {
            sign = (Microsoft.SmallBasic.Library.Primitive)1d;
        } else {
            sign = -(Microsoft.SmallBasic.Library.Primitive)1d;
        }
    }
    internal static void frameRate() {
        // If 5 ms have passed since start, delay is 16.67 - 5 = 11.67 ms.
        delay = 1000d / 60d - (Microsoft.SmallBasic.Library.Clock.ElapsedMilliseconds - start);
        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(delay > 0d)) {
            Microsoft.SmallBasic.Library.Program.Delay(delay);
        } else {
            // When the frame has already used its budget, the delay is zero or negative, so the
            // value is printed rather than waited.
            Microsoft.SmallBasic.Library.TextWindow.WriteLine("delay = " + delay);
        }
    }
    public _SmallBasicProgram() {
    }
}
