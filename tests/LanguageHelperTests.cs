using Java.Util;
using RulerLevelCompass.Classes;

// The tests share the process's personal folder and standard output.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LanguageHelperTests
{
    [Fact]
    public void RussianOrElseEnglish()
    {
        Assert.Equal("ru", LanguageHelper.GetLocale("ru").Language);
        Assert.Same(Locale.English, LanguageHelper.GetLocale("de"));
        Assert.Same(Locale.English, LanguageHelper.GetLocale(null));
    }
}
