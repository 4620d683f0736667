/*
 * A Unity component that only holds a tool's type and size, with the size starting as S10.
 */
using UnityEngine;

//==========================================================================================
public class Tool : MonoBehaviour
{
	public ETool mType;						//typ narzedzia
	public EToolSize mSize = EToolSize.S10; //rozmiar narzedzia jako enum

	//-----------------------------------------------------------
	public Tool()
	{
	}
}
