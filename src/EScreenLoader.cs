/// <summary>
/// Adds no members, so the loader screen behaves purely as BaseScreen.
/// </summary>
public class EScreenLoader : BaseScreen {
}
