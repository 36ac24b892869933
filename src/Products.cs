/// <summary>
/// A store product and the coins it grants.
/// </summary>
public class Products
{
	public string productId;
	public int amount;

	public Products(string productId, int amount)
	{
		this.productId = productId;
		this.amount = amount;
	}
}
