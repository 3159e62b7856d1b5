/// <summary>
/// Compile-time settings shared across the game: a 960 by 640 reference size, a count of 11 shots,
/// and the product identifiers of four coin packs.
/// </summary>
public static class Constants {

	public const float customWidth = 960;
	public const float customHeight = 640;
	public const int totalNumberOfShots=11;

	//Product ids
	public const string IN_APP_PRODUCT_ID_1 = "com.zallavio.sytarex3dcricket.coinpack1";
	public const string IN_APP_PRODUCT_ID_2 = "com.zallavio.sytarex3dcricket.coinpack2";
	public const string IN_APP_PRODUCT_ID_3 = "com.zallavio.sytarex3dcricket.coinpack3";
	public const string IN_APP_PRODUCT_ID_4 = "com.zallavio.sytarex3dcricket.coinpack4";

}
