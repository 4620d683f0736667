/*
 * Shows the office panel, where the player starts one of three training or three advertisement
 * careers or, while one is running, sees its name, count and remaining time with a button to
 * finish it with coins. Each row is drawn from Career.mTraining or Career.mAdvertisement: while
 * that is null its three career buttons are drawn and take input, otherwise the status texts and
 * the faster button do. The faster button opens the shared Gui.mCoins popup, which calls back into
 * onFaster or onHide. Those callbacks are subscribed in FasterShow and removed in FasterHide, so
 * each opening leaves no handlers behind.
 */
using UnityEngine;

public class GuiOffice : GuiWindow
{
	private GuiButton mButtonTraining1;
	private GuiButton mButtonTraining2;
	private GuiButton mButtonTraining3;
	private GuiButton mButtonAdvertisement1;
	private GuiButton mButtonAdvertisement2;
	private GuiButton mButtonAdvertisement3;
	
	private GuiText mTrainingTime;
	private GuiText mAdvertisementTime;
	private GuiButton mTrainingFaster;
	private GuiButton mAdvertisementFaster;
	
	private GuiText mTrainingName;
	private GuiText mTrainingCount;
	private GuiText mAdvertisementName;
	private GuiText mAdvertisementCount;
	
	public GuiOffice(GuiWindow window)
	{
		// Fills the parent window, so EAlign.Center positions below are relative to the parent's
		// full size.
		SetPosition(0, 0, (int)window.mRect.width, (int)window.mRect.height);

		mButtonTraining1 = Career.CreateButton(Career.mList[(int)(ECareer.Training1)]);
		mButtonTraining2 = Career.CreateButton(Career.mList[(int)(ECareer.Training2)]);
		mButtonTraining3 = Career.CreateButton(Career.mList[(int)(ECareer.Training3)]);
		mButtonAdvertisement1 = Career.CreateButton(Career.mList[(int)(ECareer.Advertisement1)]);
		mButtonAdvertisement2 = Career.CreateButton(Career.mList[(int)(ECareer.Advertisement2)]);
		mButtonAdvertisement3 = Career.CreateButton(Career.mList[(int)(ECareer.Advertisement3)]);

		// All six career buttons are assumed to be the same size as the first, which sets the
		// column spacing.
		int size = mButtonTraining1.GetWidth();
		
		// Rows are 2 * offset apart, a 20 px gap between buttons. Both rows are also shifted by
		// -offsetYButton. With a 100 px tall button and mBackHeight 60, offset is 60 and the rows
		// sit at y -90 and 30 from centre.
		int offset = (int)(mButtonTraining1.GetHeight() * 0.5f) + 10;
		int offsetYButton = (int)(Gui.mBackHeight * 0.5f);
		
		// Columns are one button width plus 20 px apart. For a 100 px wide button the x offsets
		// are -120, 0 and 120.
		mButtonTraining1.SetPosition(mRect, -size - 20, -offset - offsetYButton, EAlign.Center);
		mButtonTraining2.SetPosition(mRect, 0, -offset - offsetYButton, EAlign.Center);
		mButtonTraining3.SetPosition(mRect, size + 20, -offset - offsetYButton, EAlign.Center);
		
		mButtonAdvertisement1.SetPosition(mRect, -size - 20, offset - offsetYButton, EAlign.Center);
		mButtonAdvertisement2.SetPosition(mRect, 0, offset - offsetYButton, EAlign.Center);
		mButtonAdvertisement3.SetPosition(mRect, size + 20, offset - offsetYButton, EAlign.Center);

		// The status widgets reuse the slots of the hidden buttons: time centred on the middle
		// button, faster on the right one, name and count on the left one.
		mTrainingTime = new GuiText(Content.mFontMedium, TextAnchor.MiddleCenter, 200, 40, Content.mColorText, string.Empty);
		mTrainingTime.SetPosition(mButtonTraining2, 0, 0, EAlign.Center);

		mAdvertisementTime = new GuiText(Content.mFontMedium, TextAnchor.MiddleCenter, 200, 40, Content.mColorText, string.Empty);
		mAdvertisementTime.SetPosition(mButtonAdvertisement2, 0, 0, EAlign.Center);
		
		mTrainingFaster = new GuiButton(Content.mTextureMainMenu, 31, 56);
		mTrainingFaster.SetPosition(mButtonTraining3, 0, 4, EAlign.Center);
		mTrainingFaster.AddIcon(Content.mTextureMainMenu, 69, 0, -6, EAlign.Center);
		mTrainingFaster.onClick += onTrainingFaster;

		mAdvertisementFaster = new GuiButton(Content.mTextureMainMenu, 31, 56);
		mAdvertisementFaster.SetPosition(mButtonAdvertisement3, 0, 4, EAlign.Center);
		mAdvertisementFaster.AddIcon(Content.mTextureMainMenu, 69, 0, -6, EAlign.Center);
		mAdvertisementFaster.onClick += onAdvertisementFaster;

		mTrainingName = new GuiText(Content.mFontSmall, TextAnchor.UpperLeft, 400, 40, Content.mColorText, string.Empty);
		mTrainingName.SetPosition(mButtonTraining1.GetX(), mButtonTraining1.GetY() + 36);

		mTrainingCount = new GuiText(Content.mFontMedium, TextAnchor.UpperLeft, 200, 40, Content.mColorText, string.Empty);
		mTrainingCount.SetPosition(mButtonTraining1.GetX(), mButtonTraining1.GetY() + 60);
		
		mAdvertisementName = new GuiText(Content.mFontSmall, TextAnchor.UpperLeft, 400, 40, Content.mColorText, string.Empty);
		mAdvertisementName.SetPosition(mButtonAdvertisement1.GetX(), mButtonAdvertisement1.GetY() + 36);

		mAdvertisementCount = new GuiText(Content.mFontMedium, TextAnchor.UpperLeft, 200, 40, Content.mColorText, string.Empty);
		mAdvertisementCount.SetPosition(mButtonAdvertisement1.GetX(), mButtonAdvertisement1.GetY() + 60);

		// The true argument is passed through to Career.SetAvailable for every career button; its
		// meaning is defined there.
		SetWorkshopAvailable(true);

		// Restores the status texts when the panel is built while a career is already running.
		if (Career.mTraining != null)
		{
			SetTraining(Career.mTraining);
		}
		if (Career.mAdvertisement != null)
		{
			SetAdvertisement(Career.mAdvertisement);
		}
	}
	
	//////////////////////////////////////////////////
	// INPUT
	//////////////////////////////////////////////////
	
	public override void Input(Vector2 input)
	{
		// Input follows the same null checks as Render, so hidden buttons can never be clicked.
		if (Career.mTraining == null)
		{
			mButtonTraining1.Input(input);
			mButtonTraining2.Input(input);
			mButtonTraining3.Input(input);
		}
		else
		{
			mTrainingFaster.Input(input);
		}

		if (Career.mAdvertisement == null)
		{
			mButtonAdvertisement1.Input(input);
			mButtonAdvertisement2.Input(input);
			mButtonAdvertisement3.Input(input);
		}
		else
		{
			mAdvertisementFaster.Input(input);
		}
	}
	
	//////////////////////////////////////////////////
	// RENDER
	//////////////////////////////////////////////////
	
	public override void Render()
	{
		if (Career.mTraining == null)
		{
			mButtonTraining1.Render();
			mButtonTraining2.Render();
			mButtonTraining3.Render();
		}
		else
		{
			mTrainingName.Render();
			mTrainingCount.Render();

			// The time text is refreshed only on the frame whose Gui.mTime matches the career's
			// mRefresh; on other frames the last value is drawn again.
			if (Career.mTraining.mRefresh == Gui.mTime)
			{
				mTrainingTime.SetTime(Career.mTraining.mWorkingTime);
			}
			mTrainingTime.Render();
			mTrainingFaster.Render();
		}

		if (Career.mAdvertisement == null)
		{
			mButtonAdvertisement1.Render();
			mButtonAdvertisement2.Render();
			mButtonAdvertisement3.Render();
		}
		else
		{
			mAdvertisementName.Render();
			mAdvertisementCount.Render();

			if (Career.mAdvertisement.mRefresh == Gui.mTime)
			{
				mAdvertisementTime.SetTime(Career.mAdvertisement.mWorkingTime);
			}
			mAdvertisementTime.Render();
			mAdvertisementFaster.Render();
		}
	}
	
	//////////////////////////////////////////////////
	// EVENTS
	//////////////////////////////////////////////////
	
	void onTrainingFaster(GuiButton button, object tag)
	{
		// Sets the popup's prompt text, filled with the coin cost, before it is shown.
		Gui.mCoins.SetText(Localization.Get(ETranslate.CoinsTraining, Career.mTraining.mCoinsFaster));
		// Index 1 tells onFaster to finish the training career.
		FasterShow(Career.mTraining, 1);
	}

	void onAdvertisementFaster(GuiButton button, object tag)
	{
		Gui.mCoins.SetText(Localization.Get(ETranslate.CoinsAdvertisement, Career.mAdvertisement.mCoinsFaster));
		FasterShow(Career.mAdvertisement, 2);
	}
	
	//////////////////////////////////////////////////
	// FUNCTIONS
	//////////////////////////////////////////////////
	
	public void SetTraining(Career career)
	{
		mTrainingName.SetText(Localization.Get(career.mName));
		mTrainingCount.SetText(career.mCount.ToString());
	}
	
	public void SetAdvertisement(Career career)
	{
		mAdvertisementName.SetText(Localization.Get(career.mName));
		mAdvertisementCount.SetText(career.mCount.ToString());
	}

	public void SetWorkshopAvailable(bool init)
	{
		Career.SetAvailable(init, mButtonTraining1, ECareer.Training1);
		Career.SetAvailable(init, mButtonTraining2, ECareer.Training2);
		Career.SetAvailable(init, mButtonTraining3, ECareer.Training3);
		Career.SetAvailable(init, mButtonAdvertisement1, ECareer.Advertisement1);
		Career.SetAvailable(init, mButtonAdvertisement2, ECareer.Advertisement2);
		Career.SetAvailable(init, mButtonAdvertisement3, ECareer.Advertisement3);
	}

	/// <summary>
	/// Stores the index and career on the shared Gui.mCoins popup, because onFaster reads them back
	/// from there rather than from this window. Both onDone and onHide close the popup without
	/// paying.
	/// </summary>
	void FasterShow(Career career, int index)
	{
		Gui.mCoins.mIndex = index;
		Gui.mCoins.SetCareer(career);
		Gui.mCoins.onDone += onHide;
		Gui.mCoins.onCoins += onFaster;
		Gui.mCoins.onHide += onHide;
		Gui.ShowPopup(Gui.mCoins);
	}

	/// <summary>
	/// Removes exactly the three handlers FasterShow added. Without this, every later opening would
	/// add another copy and fire the callbacks several times.
	/// </summary>
	void FasterHide()
	{
		Gui.mCoins.onDone -= onHide;
		Gui.mCoins.onCoins -= onFaster;
		Gui.mCoins.onHide -= onHide;
		Gui.HidePopup(Gui.mCoins);
	}

	void onFaster()
	{
		// The negative amount takes the career's faster cost from the player's coins before the
		// career is finished.
		Player.SetCoins(-Gui.mCoins.mCareer.mCoinsFaster);
		
		// Uses the index stored by FasterShow: 1 finishes training, 2 finishes advertisement. Any
		// other value only charges the coins.
		switch (Gui.mCoins.mIndex) // career
		{
			case 1:
				Career.TrainingDone();
				break;
			case 2:
				Career.AdvertisementDone();
				break;
		}

		FasterHide();
	}

	void onHide()
	{
		FasterHide();
	}
}
