using UnityEngine;

/// <summary>
/// Two card sizes: l is large and s is small.
/// </summary>
public enum CardSize{
	/// <summary>
	/// Large size of card.
	/// </summary>
	l,

	/// <summary>
	/// Small size of card.
	/// </summary>
	s
}
