using System;

namespace TexturePicker
{
	/// <summary>
	/// The parts of a texture that a source holds. A source ORs the parts of its files together.
	/// </summary>
	[Flags]
	public enum TextureComponents
	{
		Unknown = 0,
		RGB = 1,
		AlphaMask = 2,
		Combined = 4
	}
}
