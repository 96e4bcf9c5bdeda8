/*
 * Holds one production stage's upgrade level and the timing, speed and throughput values derived
 * from it, chosen by ID. checkCostLevel tests the stored next-level cost against the player's
 * total wealth in GameControl; incLevel then pays, raises the level, recomputes the values through
 * SetLevel, writes the level to the current scene's record and refreshes the text boxes. setTBM
 * must run before SetLevel, incLevel or resetTexts, which use the TextBoxManager without a null
 * check.
 */
using UnityEngine;

public class ProzessGlied
{
	private TextBoxManager TBM;
	private int Level;
	private float DurchsatzDollar;
	private bool ishot;
	private int TapFrequenz;

	public BigNumber ProduktWert = new BigNumber(1, 0);
	public BigNumber ProduktDichte = new BigNumber(2, 0);
	public BigNumber ZutatenDichte = new BigNumber(4, 0);

	private BigNumber DurchsatzEinheiten = new BigNumber();
	private BigNumber DurchsatzEinheitenNextLevel = new BigNumber();
	private BigNumber KostenNextLevel = new BigNumber(1, 0);

	private float Geschwindigkeit = 2f;
	private float KistenWarteZeit = 3f;
	private int KistenProZyklus = 1;
	private float ZyklusWarteZeit = 10f;
	public float TapGeschwindigkeit = 5f;
	private float GeschwindigkeitNorm = 2f;
	private float TapFaktorGeschwindigkeit = 2f;
	private int AnzahlTapfuerBonus = 6;

	public int RezeptZutat1Anzahl = 1;
	public int RezeptZutat2Anzahl = 1;
	private int RezeptZutat3Anzahl = 3;
	private Vector3[] Fahrziel;
	private float smoothTime = 1f;
	private bool istAbfuhr;
	private int maxLevel = 9999;
	/// <summary> 
	/// 100 = Verkaufsstand
	/// 200 = Layoutstand
	/// 300 = Pizzarettung
	/// 301 = Icon
	/// 999 ist Testnummer
	/// ----------------------------
	/// 10  = Autoklaven 100er
	/// 11  = Autoklaven 400er
	/// 20  = Träger
	/// 21  = Flaschner
	/// 30  = Produktionslinie
	/// 40  = 
	/// </summary>
	public int ID;

	public ProzessGlied(int id)
	{
		ID = id;
	}

	/// <summary>
	/// Returns -1 at or above maxLevel, 1 when the stored cost is below total wealth, else 0. The
	/// stored cost is only refreshed by getKostenNextLevel, so call that after any level change
	/// before relying on this; until then it holds the initial BigNumber(1, 0).
	/// </summary>
	public short checkCostLevel()
	{
		if (Level >= maxLevel)
		{
			return -1;
		}
		if (KostenNextLevel < GameControl.control.getGesamtVermoegen())
		{
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// Throws unless checkCostLevel returns 1, and returns false with nothing changed when
	/// decVermoegen refuses the payment.
	/// </summary>
	public bool incLevel()
	{
		if (checkCostLevel() != 1)
		{
			throw new UnityException("nicht checkLevel abgeprüft");
		}
		if (GameControl.control.decVermoegen(KostenNextLevel))
		{
			Level++;
			SetLevel(Level);
			copyToGameControl();
			TBM.updateAllLevelBox();
			return true;
		}
		else
		{
			return false;
		}

	}

	public int getLevel()
	{
		return Level;
	}

	public void SetLevel(int l)
	{
		// Level keeps the full value while l, used in the formulas below, is capped at 400;
		// KistenProZyklus and throughput still read the uncapped Level.
		Level = l;
		if (l >= 400)
		{
			l = 400;
		}
		if (ID == 10 || ID == 11)
		{
			// Geschwindigkeits und Kistenwarteberechnungen

			calcKistenProZyklus();

			KistenWarteZeit = 3 / (KistenProZyklus);

			// Example at l = 100: normal speed 2, tap speed 4, cycle wait 10 - 1.25 = 8.75
			// seconds.
			GeschwindigkeitNorm = 1f + (l * 0.01f);

			setGeschwindigkeiten();

			// Must precede calcDurchsatz, which multiplies this wait by throughput to get
			// ZutatenDichte.
			ZyklusWarteZeit = 10f - (0.0125f * l);

			calcDurchsatz();

			// Spreads the density just computed over the crates per cycle; at level 30, with 3
			// crates, it becomes a third.
			ZutatenDichte = ZutatenDichte * (1d / KistenProZyklus);
		}
		if (ID == 40)
		{
			calcKistenProZyklus();

			KistenWarteZeit = 3 / (KistenProZyklus);

			GeschwindigkeitNorm = 1f + (l * 0.01f);

			setGeschwindigkeiten();

			ZyklusWarteZeit = 10f - (0.0125f * l);

			calcDurchsatz();

			ProduktDichte = ZutatenDichte * (1d / KistenProZyklus);
		}
		if (ID == 20 || ID == 21)
		{
			GeschwindigkeitNorm = 1f + (l * 0.01f);

			setGeschwindigkeiten();

			// Example at l = 400: 5 - 2 = 3 seconds per cycle, which also becomes the crate wait
			// below.
			ZyklusWarteZeit = 5f - (0.005f * l);


			calcDurchsatz();

			KistenWarteZeit = ZyklusWarteZeit;
		}
		if (ID == 30)
		{
			TapGeschwindigkeit = 3;
			GeschwindigkeitNorm = 1f + (l * 0.01f);

			setGeschwindigkeiten();

			ZyklusWarteZeit = 5f - (0.005f * l);


			calcDurchsatz();

			ProduktDichte = ZutatenDichte;

			KistenWarteZeit = ZyklusWarteZeit;
		}

		TBM.findlowest(ID, DurchsatzEinheiten);

	}

	public void setMaxLevel(int L)
	{
		maxLevel = L;
	}

	/// <summary>
	/// Throughput is BigNumber(1.2, 0) ^ Level times 4 times shelfmath's base value times 0.35;
	/// ZutatenDichte multiplies it by the current ZyklusWarteZeit, so callers set that first.
	/// </summary>
	private void calcDurchsatz()
	{
		// Braucht im Anfang long 10s für 60 Kisten
		calcKistenProZyklus();

		// Correctur
		DurchsatzEinheiten = (new BigNumber(1.2, 0) ^ Level) * (4f); // Basis * WS = Durchsatz

		
		DurchsatzEinheiten *= GameControl.control.shelfmath.getInitDurchsatz(0, 0) * (0.35f);

		ZutatenDichte = ZyklusWarteZeit * DurchsatzEinheiten;

	}

	public int getKistenproZyklus()
	{
		return KistenProZyklus;
	}

	public float getGeschwindigkeit()
	{
		if (ishot)
		{
			return TapGeschwindigkeit;
		}
		return Geschwindigkeit;
	}

	public float getKistenWarteZeit()
	{
		return KistenWarteZeit;
	}

	/// <summary>
	/// Only ingredients 1 and 2 are answered; any other index gives -99.
	/// </summary>
	public int getRezeptZutatAnzahl(int i)
	{
		if (i == 1)
		{
			return RezeptZutat1Anzahl;

		}
		else if (i == 2)
		{
			return RezeptZutat2Anzahl;
		}
		else
		{
			return -99;
		}
	}

	public float getTapGeschwindigkeit()
	{
		return TapGeschwindigkeit;
	}

	public float getSmoothTime()
	{
		return smoothTime;
	}

	public void setFahrziel(Vector3[] v)
	{
		Fahrziel = v;
	}

	public Vector3 getFahrziel(int i)
	{
		return Fahrziel[i];
	}

	public void setIstAbfuhr(bool b)
	{
		istAbfuhr = b;
	}

	public bool IstAbfuhr()
	{
		return istAbfuhr;
	}

	/** Benötigte Zeit, um Unit an den Ablauf zu führen
	 * 
	 */
	public float getLaufzeit()
	{
		// Example at level 0: 2 * 1 + (3 * 1 + 5 / 2) = 7.5 seconds.
		return 2 * smoothTime + (KistenWarteZeit * KistenProZyklus + 5 / GeschwindigkeitNorm); // 2*smooth: Zeit Hinein + Hinaus; 5: Weglänge Ein- und Auslauf (jeweils 2.5)
	}

	public void resetTexts()
	{
		TBM.updateAllTextBox();
	}

	public TextBoxManager getTBM()
	{
		return TBM;
	}

	public void setHot()
	{
		Geschwindigkeit = TapGeschwindigkeit;
		ishot = true;
	}

	public void setNorm()
	{
		Geschwindigkeit = GeschwindigkeitNorm;
		ishot = false;
	}

	public bool getishot()
	{
		return ishot;
	}

	private void setGeschwindigkeiten()
	{
		Geschwindigkeit = GeschwindigkeitNorm;
		TapGeschwindigkeit = GeschwindigkeitNorm * TapFaktorGeschwindigkeit;
	}

	public void setTBM(TextBoxManager t)
	{
		TBM = t;
	}

	/// <summary>
	/// Writes the level into the scene record at GameControl.control.lastopend, in the field
	/// matching ID; other IDs write nothing.
	/// </summary>
	private void copyToGameControl()
	{
		if (ID == 10)
			GameControl.control.SceneVars[GameControl.control.lastopend].levelAn1 = Level;

		else
		if (ID == 11)
			GameControl.control.SceneVars[GameControl.control.lastopend].levelAn2 = Level;
		else
		if (ID == 20)
			GameControl.control.SceneVars[GameControl.control.lastopend].levelGSS1 = Level;
		else
		if (ID == 21)
			GameControl.control.SceneVars[GameControl.control.lastopend].levelGSS2 = Level;
		else
		if (ID == 30)
			GameControl.control.SceneVars[GameControl.control.lastopend].levelProd = Level;
		else
		if (ID == 40)
			GameControl.control.SceneVars[GameControl.control.lastopend].levelAb = Level;

	}

	public BigNumber getDurchsatz()
	{
		return DurchsatzEinheiten;
	}

	public BigNumber getKostenNextLevel()
	{
		calcLevelKosten();
		return KostenNextLevel;
	}

	/// <summary>
	/// Uses the same growth as throughput but with factor 2 instead of 4, so the cost is half the
	/// throughput figure at the same level.
	/// </summary>
	private void calcLevelKosten()
	{
		BigNumber kosten = new BigNumber(1.2, 0);
		kosten = kosten ^ Level;
		kosten = kosten * 2f;
		kosten = kosten * (GameControl.control.shelfmath.getInitDurchsatz(0, 0) * 0.35f);

		if (!GameControl.control.init && kosten.getExp() == 0 && kosten.getCoef() < 1.8)
		{
			kosten.setZero();
		}
		KostenNextLevel = kosten;

	}

	public float getTruckWarteZeit()
	{
		return ZyklusWarteZeit;
	}



	private void calcKistenProZyklus()
	{

		// Crates per cycle rise from 1 below level 10 to 12 from level 400 on; e.g. level 30 gives
		// 3 and level 260 gives 9.
		if (Level < 10)
		{
			KistenProZyklus = 1;
		}
		else if (Level < 25)
		{
			KistenProZyklus = 2;
		}
		else if (Level < 50)
		{
			KistenProZyklus = 3;
		}
		else if (Level < 80)
		{
			KistenProZyklus = 4;
		}
		else if (Level < 120)
		{
			KistenProZyklus = 5;
		}
		else if (Level < 150)
		{
			KistenProZyklus = 6;
		}
		else if (Level < 200)
		{
			KistenProZyklus = 7;
		}
		else if (Level < 250)
		{
			KistenProZyklus = 8;
		}
		else if (Level < 300)
		{
			KistenProZyklus = 9;
		}
		else if (Level < 350)
		{
			KistenProZyklus = 10;
		}
		else if (Level < 400)
		{
			KistenProZyklus = 11;
		}
		else if (Level >= 400)
		{
			KistenProZyklus = 12;
		}

	}

	public int getAnzahlTapfuerBonus()
	{
		return AnzahlTapfuerBonus;
	}

	/// <summary>
	/// Holds until setNorm, setHot or a SetLevel call for a stage ID that sets speeds overwrites
	/// it.
	/// </summary>
	public void setIntroSpeed()
	{
		Geschwindigkeit = 10; //Overkill
	}
}
