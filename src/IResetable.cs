/// <summary>
/// Contract for objects that clear their per-cycle state through Reset.
/// </summary>
public interface IResetable
{

	void Reset();
}
