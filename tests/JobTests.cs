using System;
using System.IO;
using UnityEngine;
using Vuforia;
using Xunit;

/// <summary>
/// Each test builds the start's scene and drives it as the start does. The engine stand-in holds
/// one world, so the tests run one at a time, in this one class.
/// </summary>
public class JobTests
{
	Cena cena = new Cena();

	static float Alpha(GameObject panel) => panel.GetComponent<CanvasGroup>().alpha;
	static float Shown(Screen2 w) => w is Fade ? w.GetComponent<CanvasGroup>().alpha : w.transform.localScale.x;
	static AudioSource Playing() => UnityEngine.Object.FindObjectOfType<AudioSource>();

	void AfterIntro() => Host.Run(cena.ui.tempoApresentacao + 1);

	[Fact]
	public void Launch_ShowsIntroThenMenu()
	{
		var ui = cena.ui;
		Assert.True(ui.blackScreen.activeSelf && ui.apresentacao.activeSelf);
		Assert.Equal(1, Alpha(ui.apresentacao));
		AfterIntro();
		Assert.False(ui.apresentacao.activeSelf);
		Assert.True(ui.menu.activeSelf);
		Assert.Equal(1, Alpha(ui.menu));
		Assert.False(ui.blackScreen.activeSelf);
	}

	[Fact]
	public void StartAndBack_SwitchMenuAndGame()
	{
		var ui = cena.ui;
		// Start while the intro still fades is ignored, and the menu comes as usual.
		cena.buttons.ComecarJogo();
		AfterIntro();
		Assert.True(ui.menu.activeSelf);
		Assert.False(ui.game.activeSelf);
		cena.buttons.ComecarJogo();
		Host.Run(1);
		Assert.True(ui.game.activeSelf && ui.gameIniciado);
		Assert.Equal(1, Alpha(ui.game));
		Assert.False(ui.menu.activeSelf);

		cena.buttons.Voltar();
		Host.Run(1);
		Assert.True(ui.menu.activeSelf);
		Assert.Equal(1, Alpha(ui.menu));
		Assert.False(ui.game.activeSelf || ui.gameIniciado);
	}

	[Fact]
	public void CadastreSeuPet_OpensTheSite()
	{
		var output = new StringWriter();
		var console = Console.Out;
		Console.SetOut(output);
		cena.buttons.CadastreSeuPet();
		Console.SetOut(console);
		Assert.Contains("OpenURL http://petsite.example/site/cadastre-seu-pet/", output.ToString());
	}

	[Theory]
	[InlineData(TrackableBehaviour.Status.DETECTED)]
	[InlineData(TrackableBehaviour.Status.TRACKED)]
	[InlineData(TrackableBehaviour.Status.EXTENDED_TRACKED)]
	public void Found_StartsEffectsContentAndIntro(TrackableBehaviour.Status status)
	{
		cena.target.SetStatus(status);
		Assert.True(cena.poft.isPlaying);
		Assert.True(cena.caixa.GetBool("Comecar") && cena.racao.GetBool("Comecar"));
		Assert.True(cena.renderer.enabled && cena.collider.enabled);
		Assert.Equal("intro", Playing().clip.name);
	}

	[Fact]
	public void Narration_OpensThePopupsOneByOneWithTheirClips()
	{
		// Detected, then tracked a second later: one find, so one narration.
		cena.target.SetStatus(TrackableBehaviour.Status.DETECTED);
		Host.Run(1);
		cena.target.SetStatus(TrackableBehaviour.Status.TRACKED);
		Host.Run(4.1f);
		for (int i = 0; i < 8; i++)
		{
			if (i > 0)
			{
				Host.Run(cena.narracao._narracao[i - 1].length - .2f);
				Assert.Equal(0, Shown(cena.windows[i]));
				Host.Run(.2f);
			}
			Assert.True(Shown(cena.windows[i]) > 0);
			Assert.Equal("clip" + i, Playing().clip.name);
		}
	}

	[Fact]
	public void Lost_StopsEverything()
	{
		cena.target.SetStatus(TrackableBehaviour.Status.TRACKED);
		Host.Run(5.5f);
		cena.target.SetStatus(TrackableBehaviour.Status.NOT_FOUND);
		Assert.False(Playing());
		Assert.False(cena.poft.isPlaying);
		Assert.False(cena.caixa.GetBool("Comecar") || cena.racao.GetBool("Comecar"));
		Assert.False(cena.renderer.enabled || cena.collider.enabled);
		Host.Run(20);
		Assert.All(cena.narracao._screen, w => Assert.Equal(0, Shown(w)));
		Assert.False(Playing());
	}

	[Fact]
	public void Lost_BeforeFound_ThrowsNothing()
	{
		cena.target.SetStatus(TrackableBehaviour.Status.NOT_FOUND);
	}

	[Fact]
	public void Popup_ScalesInAndOutAndChangesWindow()
	{
		var popup = (Popup)cena.windows[0];
		popup.ShowWindow();
		Host.Run(.1f);
		Assert.InRange(Shown(popup), .1f, .9f);
		Assert.True(popup.alphaBackground.enabled);
		Host.Run(1);
		Assert.Equal(1, Shown(popup));
		popup.HideWindow();
		Host.Run(1);
		Assert.Equal(0, Shown(popup));
		Assert.False(popup.alphaBackground.enabled);

		popup.endTime = 1;
		popup.nextWindow = cena.windows[1];
		// Hidden before its end time, it changes to no window.
		popup.ShowWindow();
		Host.Run(.5f);
		popup.HideWindow();
		Host.Run(3);
		Assert.Equal(0, Shown(cena.windows[1]));
		popup.ShowWindow();
		Host.Run(3);
		Assert.Equal(0, Shown(popup));
		Assert.Equal(1, Shown(cena.windows[1]));
	}

	[Fact]
	public void Fade_FadesInAndHandsOverToTheNextWindow()
	{
		Fade fade = (Fade)cena.windows[8], next = (Fade)cena.windows[9];
		Host.Run(3.5f);
		Assert.Equal(1, Shown(fade));
		Assert.True(fade.GetComponent<CanvasGroup>().blocksRaycasts);
		for (int i = 0; i < 500 && !next.isShowing; i++)
		{
			Host.Run(Host.step);
			Assert.Equal(1, Shown(fade));
		}
		Assert.True(next.isShowing);
		Host.Run(3);
		Assert.Equal(0, Shown(fade));
		Assert.False(fade.GetComponent<CanvasGroup>().blocksRaycasts);

		// A popup next: the fade hides once the popup is shown.
		next.nextWindow = cena.windows[0];
		next.ChangeWindow();
		Host.Run(3);
		Assert.Equal(1, Shown(cena.windows[0]));
		Assert.Equal(0, Shown(next));
	}

	[Fact]
	public void StartWindow_OpensAfterItsDelay_OthersStayHidden()
	{
		Host.Run(.9f);
		Assert.Equal(0, Shown(cena.windows[8]));
		Host.Run(2);
		Assert.Equal(1, Shown(cena.windows[8]));
		Assert.Equal(0, Shown(cena.windows[9]));
		Assert.Equal(0, Shown(cena.windows[0]));
	}

	[Fact]
	public void TwoAlwaysWindowAndShowOnce_OnAPopupAndAFade()
	{
		// Once window 8 has handed over to 9, it is hidden.
		Host.Run(8);
		foreach (var w in new[] { cena.windows[0], cena.windows[8] })
		{
			w.TwoAlwaysWindow();
			Host.Run(3);
			Assert.Equal(1, Shown(w));
			w.TwoAlwaysWindow();
			Host.Run(3);
			Assert.Equal(0, Shown(w));

			w.ShowOnce();
			Host.Run(3);
			Assert.Equal(1, Shown(w));
			w.ShowOnce();
			Host.Run(Host.step);
			Assert.Equal(1, Shown(w));
		}
	}

	[Fact]
	public void Handler_WithoutTrackable_StartsWithoutRegistering()
	{
		new GameObject("loose").AddComponent<DefaultTrackableEventHandler>();
		Host.Run(Host.step);
	}
}
