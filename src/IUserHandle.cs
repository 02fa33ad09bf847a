/// <summary>
/// Joins IHandle with IUserGet and IUserCallCrl into one user contract.
/// </summary>
public interface IUserHandle : IHandle, IUserGet, IUserCallCrl
{
}
