// Stand-in for NGUI's UILabel: a label's text, which the host prints.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}
