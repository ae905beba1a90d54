// Stand-in for the virtual-controls button: a button is found by name while its object is shown,
// and the host presses one by name for one frame.
using System.Linq;
using UnityEngine;

public class VCButtonBase : MonoBehaviour
{
	public static string pressed;
	public string vcName;

	public bool PressBeganThisFrame => pressed == vcName;

	public static VCButtonBase GetInstance(string vcName) => FindObjectsOfType<VCButtonBase>().FirstOrDefault(button => button.vcName == vcName);
}
