namespace Utilities
{
	/// <summary>
	/// Called by the activation client with the machine profile it worked on.
	/// </summary>
	public delegate void MethodHandler(MachineProfile profile);
}
