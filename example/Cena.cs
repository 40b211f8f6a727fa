using UnityEngine;
using UnityEngine.UI;
using Vuforia;

/// <summary>
/// The scene, built as the host would load it: the objects src/ expects, their public fields wired,
/// and its first frame run. Art and sound are blank placeholders.
/// </summary>
public class Cena
{
	public UIControllerP ui;
	public ControllerButtons buttons;
	public Narracao narracao;
	public TrackableBehaviour target;
	public ParticleSystem poft;
	public Animator caixa, racao;
	public Renderer renderer;
	public Collider collider;
	// 0 to 7 are the popups, 8 and 9 the fades.
	public Screen2[] windows = new Screen2[10];

	public Cena()
	{
		Host.Reset();
		var controller = new GameObject("Controller");
		ui = controller.AddComponent<UIControllerP>();
		buttons = controller.AddComponent<ControllerButtons>();
		ui.blackScreen = new GameObject("blackScreen");
		ui.apresentacao = Panel("apresentacao");
		ui.menu = Panel("menu");
		ui.game = Panel("game");

		new GameObject("Main Camera").AddComponent<Camera>();

		narracao = new GameObject("Narracao").AddComponent<Narracao>();
		narracao._narracao = new AudioClip[9];
		for (int i = 0; i < 9; i++)
			narracao._narracao[i] = new AudioClip(i == 8 ? "intro" : "clip" + i, 2 + i % 3);
		narracao._screen = new Screen2[8];
		for (int i = 0; i < 8; i++)
		{
			var popup = new GameObject("popup" + i).AddComponent<Popup>();
			popup.curveAnimationScaleShow = AnimationCurve.Linear(0, 0, 1, 1);
			popup.curveAnimationScaleHide = AnimationCurve.Linear(0, 1, 1, 0);
			popup.alphaBackground = popup.gameObject.AddComponent<Image>();
			popup.alphaBackground.enabled = false;
			narracao._screen[i] = windows[i] = popup;
		}

		var alvo = new GameObject("ImageTarget");
		target = alvo.AddComponent<TrackableBehaviour>();
		target.TrackableName = "petTarget";
		var handler = alvo.AddComponent<DefaultTrackableEventHandler>();
		handler.anim = narracao;
		handler.Poft = poft = new GameObject("Poft").AddComponent<ParticleSystem>();
		handler.CaixaAnim = new GameObject("Caixa");
		handler.RacaoAnim = new GameObject("Racao");
		caixa = handler.CaixaAnim.AddComponent<Animator>();
		racao = handler.RacaoAnim.AddComponent<Animator>();
		var conteudo = new GameObject("conteudo");
		conteudo.transform.parent = alvo.transform;
		renderer = conteudo.AddComponent<Renderer>();
		collider = conteudo.AddComponent<Collider>();
		renderer.enabled = collider.enabled = false;

		// The fades' fields are set while their objects are inactive, so their Awake sees them.
		var fade8 = Janela("fade8");
		var fade9 = Janela("fade9");
		fade8.startWindow = true;
		fade8.delayToStartWindow = 1;
		fade8.endTime = 2;
		fade8.nextWindow = fade9;
		fade8.gameObject.SetActive(true);
		fade9.gameObject.SetActive(true);
		windows[8] = fade8;
		windows[9] = fade9;

		Host.Run(Host.step);
	}

	GameObject Panel(string name)
	{
		var panel = new GameObject(name);
		panel.AddComponent<CanvasGroup>();
		return panel;
	}

	Fade Janela(string name)
	{
		var go = new GameObject(name);
		go.SetActive(false);
		return go.AddComponent<Fade>();
	}
}
