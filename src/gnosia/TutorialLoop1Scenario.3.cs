namespace gnosia
{
    public partial class TutorialLoop1Scenario : ScenarioContents
    {
    }
}
