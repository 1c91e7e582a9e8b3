/// <summary>
/// Starts the program by handing control straight to _SmallBasicProgram._Main.
/// </summary>
internal sealed class Program {
    internal static void Main() {
        _SmallBasicProgram._Main();
    }
}
