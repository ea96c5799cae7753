/*
 * Second level tutorial, started when the bus is ready. One chain freezes camera scrolling and
 * zoom, hides and locks the UI, shows the bus UI's fuel task tutorial and waits three seconds. It
 * then restores all four settings in reverse order.
 */
using Engine.Car;
using Engine.Tutorial;

public class Level2Tutorial : LevelTutorialBase {
	private const string TUTOR_CHAIN = "L2_TUTOR_CHAIN";
	public CarBus bus;
	
	private BusUIController _busUi;
	
	public override void Init () {
		bus.car.onReady += OnBusReady;
		
		base.Init ();
	}

	private void FillTutorActions() {
		_busUi = GameController.Instance.location.locUIController;
		
		TutorialActionsChain chain = new TutorialActionsChain (TUTOR_CHAIN);

		chain.actions.Enqueue (new BoolValueChange (GameController.Instance.location.mapScrollCamera.SetScrollEnabled, false));
		chain.actions.Enqueue (new BoolValueChange (GameController.Instance.location.mapScrollCamera.SetZoomEnabled, false));
		chain.actions.Enqueue (new BoolValueChange (GameController.Instance.location.SetUiVisible, false));
		chain.actions.Enqueue (new BoolValueChange (GameController.Instance.location.SetUiVisibleLocked, true));
		chain.actions.Enqueue(new DelegateInvokeAction(_busUi.ShowFuelTaskTutorial));
		chain.actions.Enqueue(new WaitForSecondsAction(3f, this));
		chain.actions.Enqueue (new BoolValueChange (GameController.Instance.location.mapScrollCamera.SetScrollEnabled, true));
		chain.actions.Enqueue (new BoolValueChange (GameController.Instance.location.mapScrollCamera.SetZoomEnabled, true));
		chain.actions.Enqueue (new BoolValueChange (GameController.Instance.location.SetUiVisibleLocked, false));
		chain.actions.Enqueue (new BoolValueChange (GameController.Instance.location.SetUiVisible, true));
		
		tutorChains.Enqueue (chain);
		
		// Makes the chain current so StartChain in OnBusReady can find it by TUTOR_CHAIN. If the
		// chain's name is saved in PlayerPrefsX, it is skipped and the start does nothing.
		GetNextChain ();
	}

	private void OnBusReady () {
		// One-shot handler: it unsubscribes before building, so the chain is queued once.
		bus.car.onReady -= OnBusReady;
		FillTutorActions ();
		StartChain (TUTOR_CHAIN);
	}
}
