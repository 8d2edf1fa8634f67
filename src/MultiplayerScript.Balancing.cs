/*
 * Adds to MultiplayerScript the private UpdateBalacingParameter method, whose body performs no
 * work when called.
 */
using Assets.scripts;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public partial class MultiplayerScript : MonoBehaviour
{
    private void UpdateBalacingParameter()
    {
    }
}
