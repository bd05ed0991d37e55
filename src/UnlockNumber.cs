/*
 * Drives one Text label and one Image from parameterless public methods, each writing a fixed
 * caption and, except CantPlay, assigning one of six sprite fields. No state carries between
 * calls: each call overwrites what the previous one set, so the last method invoked decides what
 * is shown. Methods of this shape can be bound directly to UI events such as button clicks.
 */
using UnityEngine;
using UnityEngine.UI;


public class UnlockNumber : MonoBehaviour {

    /// <summary>
    /// Caption target written by every method; if left unassigned in the Inspector each call fails
    /// on the null reference.
    /// </summary>
    public Text txt;
    private int unlockNum;
	/// <summary>
	/// Image whose sprite every method except CantPlay replaces.
	/// </summary>
	public Image img;
	/// <summary>
	/// sprite00 is used only by TextNothing, sprite01 to sprite04 by the matching Customize method,
	/// and sprite05 by Customize05 and every YouTuber method.
	/// </summary>
	public Sprite sprite00;
	public Sprite sprite01;
	public Sprite sprite02;
	public Sprite sprite03;
	public Sprite sprite04;
	public Sprite sprite05;

	/// <summary>
	/// Changes only the caption, so whatever sprite the Image already shows stays beside it.
	/// </summary>
	public void CantPlay() {
		txt.text = "NOT UNLOCKED!";
	}

	/// <summary>
	/// Empties the caption and shows sprite00, the closest thing here to a reset.
	/// </summary>
	public void TextNothing(){
		txt.text = string.Empty;
        img.sprite = sprite00;

	}

	/// <summary>
	/// Customize01 to Customize05 each pair a fixed caption with the same-numbered sprite, for
	/// example Customize03 shows sprite03.
	/// </summary>
	public void Customize01(){
		txt.text = "Rate the Game";
		img.sprite = sprite01;
	}

	public void Customize02(){
		txt.text = "Share on Facebook";
        img.sprite = sprite02;
    }

	public void Customize03(){
		txt.text = "Share on Twitter";
        img.sprite = sprite03;
    }

	public void Customize04(){
		txt.text = "Post your highscore";
        img.sprite = sprite04;
    }

	/// <summary>
	/// Shares sprite05 with all the YouTuber methods, so switching among them leaves the image
	/// unchanged.
	/// </summary>
	public void Customize05(){
		txt.text = "Subscribe on YouTube";
        img.sprite = sprite05;
    }


	//PEOPLE
	public void YouTuber01(){
		// YouTuber01 to YouTuber38 differ only in the caption literal, each prefixed with the same
		// tag; adding an entry means copying this method with a new number and string.
		txt.text = "(YouTuber) ArcadeGo";
        img.sprite = sprite05;

    }

	public void YouTuber02(){
		txt.text = "(YouTuber) Jacksepticeye";
        img.sprite = sprite05;

    }

	public void YouTuber03(){
		txt.text = "(YouTuber) MasterOv";
        img.sprite = sprite05;

    }

	public void YouTuber04(){
		txt.text = "(YouTuber) Jelly";
        img.sprite = sprite05;

    }

	public void YouTuber05(){
		txt.text = "(YouTuber) Markiplier";
        img.sprite = sprite05;

    }

	public void YouTuber06(){
		txt.text = "(YouTuber) Captain Sparklez";
        img.sprite = sprite05;

    }

	public void YouTuber07(){
		txt.text = "(YouTuber) Pewdiepie";
        img.sprite = sprite05;

    }

	public void YouTuber08(){
		txt.text = "(YouTuber) Guava Juice";
        img.sprite = sprite05;

    }

	public void YouTuber09(){
		txt.text = "(YouTuber) TheDiamondMinecart";
        img.sprite = sprite05;

    }

	
	public void YouTuber10(){
		txt.text = "(YouTuber) Kwebbelkop";
        img.sprite = sprite05;

    }

	public void YouTuber11(){
		txt.text = "(YouTuber) PopularMMOS";
        img.sprite = sprite05;

    }

	
	public void YouTuber12(){
		txt.text = "(YouTuber) Bodil40";
        img.sprite = sprite05;

    }

	public void YouTuber13(){
		txt.text = "(YouTuber) SQUEEZIE";
        img.sprite = sprite05;

    }

	public void YouTuber14(){
		txt.text = "(YouTuber) Slogoman";
        img.sprite = sprite05;

    }

	
	public void YouTuber15(){
		txt.text = "(YouTuber) FGTeeV";
        img.sprite = sprite05;

    }

	public void YouTuber16(){
		txt.text = "(YouTuber) FavijTV";
        img.sprite = sprite05;

    }

	
	public void YouTuber17(){
		txt.text = "(YouTuber) Pumba";
        img.sprite = sprite05;

    }

	public void YouTuber18(){
		txt.text = "(YouTuber) Target Engineer";
        img.sprite = sprite05;

    }

	public void YouTuber19(){
		txt.text = "(YouTuber) Vikkstar123";
        img.sprite = sprite05;

    }

	
	public void YouTuber20(){
		txt.text = "(YouTuber) TheGamingBeaver";
        img.sprite = sprite05;

    }

	public void YouTuber21(){
		txt.text = "(YouTuber) iHasCupquake";
        img.sprite = sprite05;

    }

	public void YouTuber22(){
		txt.text = "(YouTuber) SSundee (Ninety9Lives)";
        img.sprite = sprite05;

    }

	public void YouTuber23(){
		txt.text = "(YouTuber) Phonecats";
        img.sprite = sprite05;

    }

	public void YouTuber24(){
		txt.text = "(YouTuber) Simmy";
        img.sprite = sprite05;

    }

	public void YouTuber25(){
		txt.text = "(YouTuber) WillyRex";
        img.sprite = sprite05;

    }

	public void YouTuber26(){
		txt.text = "(YouTuber) Vegetta777";
        img.sprite = sprite05;

    }

	public void YouTuber27(){
		txt.text = "(YouTuber) Lex";
        img.sprite = sprite05;

    }

	public void YouTuber28(){
		txt.text = "(YouTuber) NDNG - Baturay";
        img.sprite = sprite05;

    }

	public void YouTuber29(){
		txt.text = "(YouTuber) BELGOTURK";
        img.sprite = sprite05;

    }

	public void YouTuber30(){
		txt.text = "(YouTuber) ToonFirst";
        img.sprite = sprite05;

    }

	public void YouTuber31(){
		txt.text = "(YouTuber) Jumbo";
        img.sprite = sprite05;

    }

	public void YouTuber32(){
		txt.text = "(YouTuber) XAM";
        img.sprite = sprite05;

    }

	public void YouTuber33(){
		txt.text = "(YouTuber) MattShea";
        img.sprite = sprite05;

    }

	public void YouTuber34(){
		txt.text = "(YouTuber) Hero";
        img.sprite = sprite05;

    }

	public void YouTuber35(){
		txt.text = "(YouTuber) LDShadowLady";
        img.sprite = sprite05;

    }

	public void YouTuber36(){
		txt.text = "(YouTuber) Mafil Extreme";
        img.sprite = sprite05;

    }

	public void YouTuber37(){
		txt.text = "(YouTuber) PUERMAN";
        img.sprite = sprite05;

    }

	public void YouTuber38(){
		txt.text = "(YouTuber) Joey Graceffa";
        // Last of the 38 caption methods; the class has no lifecycle hooks, so nothing changes on
        // screen until one of these is called.
        img.sprite = sprite05;

    }

}
