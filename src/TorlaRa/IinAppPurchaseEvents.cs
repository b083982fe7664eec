namespace TorlaRa{
	/// <summary>
	/// Callback received when an in-app purchase finishes from native code.
	/// </summary>
	public interface IinAppPurchaseEvents{
	
	//Add functions inside the class in which this interface is implemented which you want to call from any native function
	//This function must match the one found in the native file
	void PurchaseSuccessful(string SKU);
		}
	
}
