/*
 * Forwards UI button clicks to the UIControllerP component, which must be on the same GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControllerButtons : MonoBehaviour
{
	public void ComecarJogo ()
	{
		GetComponent<UIControllerP> ().ComecaJogo ();
	}

	public void Voltar ()
	{
		GetComponent<UIControllerP> ().VoltarMenu ();
	}

	public void CadastreSeuPet ()
	{
		GetComponent<UIControllerP> ().AbrirURL ();
	}
}
