using UnityEngine;

/// <summary>
/// Fields that the other InGameMenu pieces read and no piece declared.
/// </summary>
public partial class InGameMenu : MonoBehaviour
{
	/// <summary>
	/// Read beside showBinocularImage by the binocular HUD (InGameMenu.Views.cs); nothing sets it, so
	/// that HUD follows showBinocularImage alone.
	/// </summary>
	bool showBinoZennoren = false;
}
