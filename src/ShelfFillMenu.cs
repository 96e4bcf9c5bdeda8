/*
 * Supplies the entries of a shelf list for the silo clicked in the currently opened scene.
 * FillShelfList picks a fill method from GameControl.control.lastopend and the silo index. Each
 * fill method overwrites entries 0 to 4 of one shared 30-slot array with a colour, a text and an
 * image index, then returns that same array. Because the array is reused, a result obtained
 * earlier changes when another shelf is filled, and slots 5 to 29 are never written here.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShelfFillMenu  {

    /// <summary>
    /// One array per ShelfFillMenu instance, reused by every fill method instead of being allocated
    /// per call. Only its first five slots are ever filled.
    /// </summary>
    shelf[] temp = new shelf[30];
    /// <summary>
    /// Needs no setup, because the array is created by its field initializer.
    /// </summary>
    public ShelfFillMenu(){

    }
  
	/// <summary>
	/// Each scene number from 0 to 4 offers one more shelf than the one before. Scene 0 accepts
	/// silo 0, scene 1 silos 0 and 1, and so on up to scene 4 with silos 0 to 4. For example,
	/// lastopend 2 with clickedSilo 1 returns the second pancake shelf, while lastopend 0 with
	/// clickedSilo 1 falls through to null.
	/// </summary>
	public shelf[] FillShelfList(int clickedSilo)
	{
		switch(GameControl.control.lastopend)
		{
		case 0: 
			if (clickedSilo == 0)
			{ 
				// Scene 0 has a single shelf, so only silo 0 returns here.
				return FillFirstSceneFirstShelf();
			}
			// Break rather than return, so an unmatched silo reaches the shared null result at the
			// end.
			break;
		case 1: 
			switch (clickedSilo) 
			{
			case 0: 
				// Scene 1 routes silos 0 and 1, and other indices break out to the final null.
				return FillSecondSceneFirstShelf ();
			case 1: 
				return FillSecondSceneSecondShelf ();
			default:
				break;
			} 
			break;
		case 2: 
			switch (clickedSilo) 
			{
			case 0: 
				return FillPancakeSceneFirstShelf ();
			case 1: 
				return FillPancakeSceneSecondShelf ();
			case 2: 
				return FillPancakeSceneThirdShelf ();
			default:
				break;
			} 
			break;
		case 3: 
			switch (clickedSilo) 
			{
			case 0: 
				return FillFourthSceneFirstShelf ();
			case 1: 
				return FillFourthSceneSecondShelf ();
			case 2: 
				return FillFourthSceneThirdShelf ();
			case 3: 
				return FillFourthSceneFourthShelf ();
			default:
				break;
			} 
			break;
		case 4: 
			switch (clickedSilo) 
			{
			case 0: 
				return FillFifthSceneFirstShelf ();
			case 1: 
				return FillFifthSceneSecondShelf ();
			case 2: 
				return FillFifthSceneThirdShelf ();
			case 3: 
				return FillFifthSceneFourthShelf ();
			case 4: 
				return FillFifthSceneFifthShelf ();
			default:
				break;
			} 
			break;
		}
		// Null signals an unknown scene or a silo index that scene lacks, so callers must check
		// for it before reading entries.
		return null;
	} 

    /// <summary>
    /// The only fill method that gives an entry a non-white colour, a custom RGB value on entry 0.
    /// Its image indices run 1, 4, 3, 2, 5 rather than following entry order.
    /// </summary>
    private shelf[] FillFirstSceneFirstShelf()
    {
        temp[0].colour = new Color(0.4f, 0.29f, 0.2f);
        temp[0].text = "Chocolate Fudge";
        temp[0].imageIndex = 1;
        temp[1].colour = Color.white;
        temp[1].imageIndex = 4;
        temp[1].text = "Salty Peanut";
        temp[2].colour = Color.white;
        temp[2].imageIndex = 3;
        temp[2].text = "Raspberry Lava";
        temp[3].colour = Color.white;
        temp[3].imageIndex = 2;
        temp[3].text = "Black & White";
        temp[4].colour = Color.white;
        temp[4].imageIndex = 5;
        temp[4].text = "Rock Cake";
        return temp;
    }

    /// <summary>
    /// Image indices here are 1, 2, 4, 3, 5, so entries 2 and 3 swap images relative to entry
    /// order.
    /// </summary>
    private shelf[] FillSecondSceneFirstShelf()
    {
        temp[0].colour = Color.white;
        temp[0].text = "Cookie Dough";
        temp[0].imageIndex = 1;
        temp[1].colour = Color.white;
        temp[1].text = "Dark Chocolate";
        temp[1].imageIndex = 2;
        temp[2].colour = Color.white;
        temp[2].text = "Banana Bread";
        temp[2].imageIndex = 4;
        temp[3].colour = Color.white;
        temp[3].imageIndex = 3;
        temp[3].text = "Mighty Mint";
        temp[4].colour = Color.white;
        temp[4].imageIndex = 5;
        temp[4].text = "Lemon Dough";
        return temp;
    }

    /// <summary>
    /// Every entry is white, with image indices matching entry order from 1 to 5, the pattern all
    /// later fill methods follow.
    /// </summary>
    private shelf[] FillSecondSceneSecondShelf()
    {
        temp[0].colour = Color.white;
        temp[0].text = "Chocolate Lentils";
        temp[0].imageIndex = 1;
        temp[1].colour = Color.white;
        temp[1].text = "Crazy Coconut";
        temp[1].imageIndex = 2;
        temp[2].colour = Color.white;
        temp[2].text = "Macadamia Nuts";
        temp[2].imageIndex = 3;
        temp[3].colour = Color.white;
        temp[3].imageIndex = 4;
        temp[3].text = "Triple Choc";
        temp[4].colour = Color.white;
        temp[4].imageIndex = 5;
        temp[4].text = "Cranberry Dream";
        return temp;
    }

    /// <summary>
    /// Colours are set to white on every call, so a colour written earlier by another fill method
    /// into the shared slots does not carry over.
    /// </summary>
    private shelf[] FillPancakeSceneFirstShelf()
    {
        temp[0].colour = Color.white;
        temp[0].text = "Pretty Pancake";
        temp[0].imageIndex = 1;
        temp[1].colour = Color.white;
        temp[1].text = "Beet Pancake";
        temp[1].imageIndex = 2;
        temp[2].colour = Color.white;
        temp[2].text = "Chocolate Dream";
        temp[2].imageIndex = 3;
        temp[3].colour = Color.white;
        temp[3].text = "Whole Grain";
        temp[3].imageIndex = 4;
        temp[4].colour = Color.white;
        temp[4].text = "Green Tea";
        temp[4].imageIndex = 5;
        return temp;
    }

    private shelf[] FillPancakeSceneSecondShelf()
    {
        temp[0].colour = Color.white;
        temp[0].text = "Acorn Syrup";
        temp[0].imageIndex = 1;
        temp[1].colour = Color.white;
        temp[1].text = "Chocolate Cream";
        temp[1].imageIndex = 2;
        temp[2].colour = Color.white;
        temp[2].text = "Strawberry Syrup";
        temp[2].imageIndex = 3;
        temp[3].colour = Color.white;
        temp[3].text = "Cheese Cream";
        temp[3].imageIndex = 4;
        temp[4].colour = Color.white;
        temp[4].text = "Nougat Syrup";
        temp[4].imageIndex = 5;
        return temp;
    }

    private shelf[] FillPancakeSceneThirdShelf()
    {
        temp[0].colour = Color.white;
        temp[0].text = "Blueberry";
        temp[0].imageIndex = 1;
        temp[1].colour = Color.white;
        temp[1].text = "Salty Caramel";
        temp[1].imageIndex = 2;
        temp[2].colour = Color.white;
        temp[2].text = "Chocolate Drops";
        temp[2].imageIndex = 3;
        temp[3].colour = Color.white;
        temp[3].text = "Strawberries";
        temp[3].imageIndex = 4;
        temp[4].colour = Color.white;
        temp[4].text = "Chocolate Lentils";
        temp[4].imageIndex = 5;
        return temp;
    }

    /// <summary>
    /// Texts are built from LanguageManager.lang.teig at call time, so calling again after a
    /// language change yields the new suffix. The other fill methods use fixed strings.
    /// </summary>
    private shelf[] FillFourthSceneFirstShelf()
    {
        temp[0].colour = Color.white;
        temp[0].text = "Donut "+LanguageManager.lang.teig;
        temp[0].imageIndex = 1;
        temp[1].colour = Color.white;
        temp[1].text = "Chocolate "+LanguageManager.lang.teig;
        temp[1].imageIndex = 2;
        temp[2].colour = Color.white;
        temp[2].text = "Black & White "+LanguageManager.lang.teig;
        temp[2].imageIndex = 3;
        temp[3].colour = Color.white;
        temp[3].text = "Vanilla "+LanguageManager.lang.teig;
        temp[3].imageIndex = 4;
        temp[4].colour = Color.white;
        temp[4].text = "Rainbow "+LanguageManager.lang.teig;
        temp[4].imageIndex = 5;
        return temp;
    }
    private shelf[] FillFourthSceneSecondShelf()
    {
        temp[0].colour = Color.white;
        temp[0].text = "Strawberry Icing";
        temp[0].imageIndex = 1;
        temp[1].colour = Color.white;
        temp[1].text = "Chocolate Icing";
        temp[1].imageIndex = 2;
        temp[2].colour = Color.white;
        temp[2].text = "Blueberry Icing";
        temp[2].imageIndex = 3;
        temp[3].colour = Color.white;
        temp[3].text = "Apple Icing";
        temp[3].imageIndex = 4;
        temp[4].colour = Color.white;
        temp[4].text = "Cherry Banana Icing";
        temp[4].imageIndex = 5;
        return temp;
    }
    /// <summary>
    /// Uses the same one-more-than-slot image numbering, and nothing here depends on language or
    /// game state.
    /// </summary>
    private shelf[] FillFourthSceneThirdShelf()
    {
        temp[0].colour = Color.white;
        temp[0].text = "Marshmallow";
        temp[0].imageIndex = 1;
        temp[1].colour = Color.white;
        temp[1].text = "Sprinkles";
        temp[1].imageIndex = 2;
        temp[2].colour = Color.white;
        temp[2].text = "Strawberry";
        temp[2].imageIndex = 3;
        temp[3].colour = Color.white;
        temp[3].text = "Nuts";
        temp[3].imageIndex = 4;
        temp[4].colour = Color.white;
        temp[4].text = "Straciatella";
        temp[4].imageIndex = 5;
        return temp;
    }
    private shelf[] FillFourthSceneFourthShelf()
    {
        temp[0].colour = Color.white;
        temp[0].text = "Nougat";
        temp[0].imageIndex = 1;
        temp[1].colour = Color.white;
        temp[1].text = "Lemon";
        temp[1].imageIndex = 2;
        temp[2].colour = Color.white;
        temp[2].text = "Vanilla";
        temp[2].imageIndex = 3;
        temp[3].colour = Color.white;
        // The text keeps a trailing space as written, and any display or comparison of it will
        // include that space.
        temp[3].text = "Apple Cinnamon ";
        temp[3].imageIndex = 4;
        temp[4].colour = Color.white;
        temp[4].text = "Forest Fruits";
        temp[4].imageIndex = 5;
        return temp;
    }

    /// <summary>
    /// Scene 4 has five fill methods, one for each silo index from 0 to 4 that FillShelfList
    /// accepts.
    /// </summary>
    private shelf[] FillFifthSceneFirstShelf()
    {
        temp[0].colour = Color.white;
        temp[0].text = "Himmelblau";
        temp[0].imageIndex = 1;
        temp[1].colour = Color.white;
        temp[1].text = "Lila";
        temp[1].imageIndex = 2;
        temp[2].colour = Color.white;
        temp[2].text = "Swhirl";
        temp[2].imageIndex = 3;
        temp[3].colour = Color.white;
        temp[3].text = "Ocean-Green";
        temp[3].imageIndex = 4;
        temp[4].colour = Color.white;
        temp[4].text = "Karo";
        temp[4].imageIndex = 5;
        return temp;
    }
    /// <summary>
    /// Overwrites the same five slots as the first scene-4 shelf, so a caller still holding that
    /// earlier result now sees these values.
    /// </summary>
    private shelf[] FillFifthSceneSecondShelf()
    {
        temp[0].colour = Color.white;
        temp[0].text = "Double Choc";
        temp[0].imageIndex = 1;
        temp[1].colour = Color.white;
        temp[1].text = "Vanilla";
        temp[1].imageIndex = 2;
        temp[2].colour = Color.white;
        temp[2].text = "Melon";
        temp[2].imageIndex = 3;
        temp[3].colour = Color.white;
        temp[3].text = "Purple";
        temp[3].imageIndex = 4;
        temp[4].colour = Color.white;
        temp[4].text = "Chess";
        temp[4].imageIndex = 5;
        return temp;
    }
    private shelf[] FillFifthSceneThirdShelf()
    {
        temp[0].colour = Color.white;
        temp[0].text = "Vanilla Creme";
        temp[0].imageIndex = 1;
        temp[1].colour = Color.white;
        temp[1].text = "Disco Creme";
        temp[1].imageIndex = 2;
        temp[2].colour = Color.white;
        temp[2].text = "Glow-In-The-Dark";
        temp[2].imageIndex = 3;
        temp[3].colour = Color.white;
        temp[3].text = "Slime";
        temp[3].imageIndex = 4;
        temp[4].colour = Color.white;
        temp[4].text = "Orange";
        temp[4].imageIndex = 5;
        return temp;
    }
    /// <summary>
    /// The returned array still has length 30 although only five entries are filled, so a caller
    /// iterating its full length meets slots this class never wrote.
    /// </summary>
    private shelf[] FillFifthSceneFourthShelf()
    {
        temp[0].colour = Color.white;
        temp[0].text = "Carrot";
        temp[0].imageIndex = 1;
        temp[1].colour = Color.white;
        temp[1].text = "Fizzy Bubbles";
        temp[1].imageIndex = 2;
        temp[2].colour = Color.white;
        temp[2].text = "Flower Power";
        temp[2].imageIndex = 3;
        temp[3].colour = Color.white;
        temp[3].text = "Chocolate Chip";
        temp[3].imageIndex = 4;
        temp[4].colour = Color.white;
        temp[4].text = "N&Ns";
        temp[4].imageIndex = 5;
        return temp;
    }
    /// <summary>
    /// The highest silo index FillShelfList routes to. Like the other fill methods, it returns the
    /// shared array rather than a copy.
    /// </summary>
    private shelf[] FillFifthSceneFifthShelf()
    {
        temp[0].colour = Color.white;
        temp[0].text = "Sweet Cherry'O";
        temp[0].imageIndex = 1;
        temp[1].colour = Color.white;
        temp[1].text = "Marshmallow Man";
        temp[1].imageIndex = 2;
        temp[2].colour = Color.white;
        temp[2].text = "Watching you";
        temp[2].imageIndex = 3;
        temp[3].colour = Color.white;
        temp[3].text = "Orion";
        temp[3].imageIndex = 4;
        temp[4].colour = Color.white;
        temp[4].text = "Neighbors Strawberry";
        temp[4].imageIndex = 5;
        return temp; 
    }
}
