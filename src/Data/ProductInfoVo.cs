/*
 * Holds a product's name and localized price string, filled from billing data.
 */
namespace com.bririvex.common.vo
{
	public class ProductInfoVo
	{
		public string productName;
		public string localizedPrice;
	}
}
