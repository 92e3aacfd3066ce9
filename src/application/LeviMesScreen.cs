namespace application
{
	/// <summary>
	/// LeVi's message overlay (layer 35, once 30): the story scenarios put it up while the ship's
	/// LeVi speaks, with the lines in the interface on layer 50 (speaker -2), and take it away with
	/// RemoveScreen(InScript). No art for it ships, so it holds no sprite.
	/// </summary>
	public class LeviMesScreen : Screen
	{
	}
}
