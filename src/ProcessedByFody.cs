/// <summary>
/// Holds two version strings as compile-time constants, named for Fody and Costura.
/// </summary>
internal class ProcessedByFody {
	internal const string FodyVersion = "3.1.4.0";
	internal const string Costura = "3.1.0.0";
}
