/*
 * The first store item costs 6 of the 10 gold and adds 3 flames, taking 5 to 8. The second buy
 * fails on the 4 gold left and changes nothing.
 */
using Xunit;

public class StoreTests : Game
{
	[Fact]
	public void Buying_takes_gold_and_adds_props_until_gold_is_lacking()
	{
		Go("storeButton", "Store");
		string show = Show();
		Assert.Contains("label price: 6", show);
		Assert.Contains("label amount: x3", show);
		Click("buyButton", 0);
		Frames(1);
		Assert.Contains("player: gold=4 flame=8 rise=5", Show());
		Assert.Contains("tip: Bought", Show());
		Click("buyButton", 1);
		Frames(1);
		Assert.Contains("player: gold=4 flame=8 rise=5", Show());
		Assert.Contains("tip: Not enough gold", Show());
		Go("backButton", "Start");
	}
}
