namespace application
{
	/// <summary>
	/// LeVi's caution overlay (layer 45, or 50002 over the loop banner): the story scenarios put
	/// it up during the ship's warnings, fade it with NotifyFinish and take it away with
	/// RemoveScreen(InScript). No art for it ships, so it holds no sprite.
	/// </summary>
	public class LeviCautionScreen : Screen
	{
	}
}
