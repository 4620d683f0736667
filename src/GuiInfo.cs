/// <summary>
/// Pairs a GUI info state with an arbitrary tag object.
/// </summary>
public class GuiInfo
{
	public EGuiInfoState mState;
	public object mTag;

	public GuiInfo( EGuiInfoState state, object tag )
	{
		mState = state;
		mTag = tag;
	}
}
