// Stand-in for Mixamo's TransitionHandler (decides whether the state machine may change state).
namespace Mixamo
{
	public interface TransitionHandler
	{
		bool CanTransitionTo(string guard, string source, string destination);
	}
}
