/*
 * Plays narration clips as one-shot sounds, opening the matching screen as each clip starts, and
 * can cut the sequence short. AnimacaoIcones plays the opening clip, then Popups steps through the
 * rest.
 */
using UnityEngine;
using System.Collections;

public class Narracao : MonoBehaviour
{

    public AudioClip[] _narracao;
    public Screen2[] _screen;

    public AudioSource _Narracao;
    public bool _inicia;

    public GameObject[] _icone;

    // Use this for initialization
    void Start()
    {
    }
    public void AnimacaoIcones()
    {
        StartCoroutine(ProtectPet());

    }

    IEnumerator ProtectPet()
    {
        // Index 8 is played first, so _narracao needs at least nine entries.
        AudioSource.PlayClipAtPoint(_narracao[8],Camera.main.transform.position,20);
        yield return new WaitForSeconds(5);
        StartCoroutine(Popups());
    }

    IEnumerator Popups()
    {
        // Skips the last clip and needs a _screen entry for each clip index it reaches.
        for (int i = 0; i < _narracao.Length-1; i++)
        {
            _screen[i].ShowWindow();
            AudioSource.PlayClipAtPoint(_narracao[i], Camera.main.transform.position,20);
            yield return new WaitForSeconds(_narracao[i].length);
        }
    }

    public void paratudo()
    {
        if (FindObjectOfType<AudioSource>())
        {
            Destroy(FindObjectOfType<AudioSource>().gameObject);
        }

        for (int i = 0; i < _screen.Length; i++)
        {
            if (!_screen[i].hiding)
            {
                _screen[i].HideWindow();
            }
        }

        // Stopping coroutines keeps Popups from opening further screens or starting more clips.
        StopAllCoroutines();
    }

    // Update is called once per frame
    void Update()
    {

    }



}
