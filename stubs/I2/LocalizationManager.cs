// Stand-in for I2 Localization's LocalizationManager: holds the name of the current language.
namespace I2.Loc {

	public static class LocalizationManager {

		public static string CurrentLanguage { get; set; } = "English";
	}
}
