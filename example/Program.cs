// The start: builds the scene, then takes one command a line from standard input, as the menu's
// buttons, the camera and the windows' buttons would call the scripts, and prints the state.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Vuforia;

var cena = new Cena();
Print();
string line;
while ((line = Console.ReadLine()) != null)
{
	var p = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	int n = -1;
	float s = 1;
	bool window = p.Length == 2 && int.TryParse(p[1], out n) && n >= 0 && n < cena.windows.Length;
	bool seconds = p.Length == 2 && float.TryParse(p[1], NumberStyles.Float, CultureInfo.InvariantCulture, out s) && s >= 0;
	switch (p.Length == 1 || window || seconds ? p[0] : "")
	{
		case "start": cena.buttons.ComecarJogo(); break;
		case "back": cena.buttons.Voltar(); break;
		case "site": cena.buttons.CadastreSeuPet(); break;
		case "found": cena.target.SetStatus(TrackableBehaviour.Status.TRACKED); break;
		case "lost": cena.target.SetStatus(TrackableBehaviour.Status.NOT_FOUND); break;
		case "toggle" when window: cena.windows[n].TwoAlwaysWindow(); break;
		case "once" when window: cena.windows[n].ShowOnce(); break;
		case "wait" when seconds: break;
		default:
			Console.WriteLine("commands: start, back, site, found, lost, toggle N, once N (windows 0 to 9), wait S");
			continue;
	}
	Host.Run(p[0] == "wait" ? s : 1);
	Print();
}

void Print()
{
	var ui = cena.ui;
	var audio = UnityEngine.Object.FindObjectOfType<AudioSource>();
	Console.WriteLine($"[{Time.realtimeSinceStartup:0.00}s] panels: blackScreen {On(ui.blackScreen.activeSelf)}, {Panel(ui.apresentacao)}, {Panel(ui.menu)}, {Panel(ui.game)}; gameIniciado {ui.gameIniciado}");
	Console.WriteLine($"  target: particles {(cena.poft.isPlaying ? "playing" : "stopped")}, Comecar {cena.caixa.GetBool("Comecar")}/{cena.racao.GetBool("Comecar")}, renderers {On(cena.renderer.enabled)}, colliders {On(cena.collider.enabled)}, clip {(audio ? audio.clip.name : "none")}");
	Console.WriteLine("  windows: " + string.Join(", ", cena.windows.Select((w, i) => w is Fade
		? $"{i} alpha {w.GetComponent<CanvasGroup>().alpha:0.00}"
		: $"{i} scale {w.transform.localScale.x:0.00}")));
}

string On(bool on) => on ? "on" : "off";

string Panel(GameObject panel) => $"{panel.name} {On(panel.activeSelf)} {panel.GetComponent<CanvasGroup>().alpha:0.00}";
