/*
 * A popup that asks a random arithmetic question and takes the answer from digit keys, checking it
 * once it has as many digits as the correct result. A match raises the caller's onComplete and
 * closes the popup; a miss draws a new question.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Engine.Abstract;

public class ParentalGate : BaseScreen {
	
	[SerializeField] List<DigitButton> digits = new List<DigitButton>();
	
	[SerializeField] Text questionLabel;
	[SerializeField] Text answerLabel;
	
	[SerializeField] Button closeButton;
	
	[SerializeField] int maxSumResult = 50;
	
	MathOperation _mathOperation;
	
	int _leftPar;
	int _rightPar;
	
	int _answer;
	
	ParentalGatePopupData _data;
	
	public void OnDigitClick(DigitButton sender)
	{		
		int number = sender.value;
		
		// Appends the tapped digit; going through the property also updates the label.
		answer *= 10;
		answer += number;						
		
		int rightAnswer = _mathOperation.GetOperationAnswer(_leftPar, _rightPar);
		
		// Example: 12 + 7 = 19. After key 1 the answer has one digit against two, so it waits;
		// after key 9 it is checked.
		if(GetOrder(_answer) >= GetOrder(rightAnswer))
		{
			if(_answer == rightAnswer)
			{
				Debug.Log("WinParentalGate");
				Flunity.Utils.EventUtil.Dispatch(_data.onComplete);
				OnExit();
			}else{
				Refresh();
			}
		}		
	}
	
	int GetOrder(int number)
	{
		// Order for the length check, the digit count: 7 gives 1, 10 and 42 give 2, and 0 is set to 1.
		return number == 0 ? 1 :  (int)System.Math.Log10(number) + 1;
	}
	
	protected override void OnAdd ()
	{
		_data = screenData as ParentalGatePopupData;
		RegisterButton(closeButton, OnExit);
		foreach(var digitButton in digits)
		{
			digitButton.onClick += OnDigitClick;
		}
		Refresh();
	}
	
	protected override void OnExit ()
	{
		GameController.Instance.screenManager.ClosePopup(screenId);
		base.OnExit ();
	}
	
	public void Refresh()
	{
		answer = 0;
		_mathOperation = MathOperation.GenerateRandomOperation();
		if(_mathOperation.operation == MathOperation.OperationType.Multiply)
		{
			// Int Range excludes the upper bound, so each factor is 2 to 8.
			_leftPar = UnityEngine.Random.Range(2, 9);
			_rightPar = UnityEngine.Random.Range(2, 9);
		}else{
			// With maxSumResult 50, the left term is 1 to 48 and the right is 1 to 49 minus left,
			// so a sum stays at most 49.
			_leftPar = UnityEngine.Random.Range(1, maxSumResult - 1);
			_rightPar = UnityEngine.Random.Range(1, maxSumResult - _leftPar);
			if(_mathOperation.operation == MathOperation.OperationType.Minus && _leftPar < _rightPar)
			{
				int temp = _leftPar;
				_leftPar = _rightPar;
				_rightPar = temp;
			}
		}
		
		questionLabel.text = _mathOperation.GetOperationQuestion(_leftPar, _rightPar);		
	}
	
	public int answer
	{
		get { return _answer; }
		set 
		{
			_answer = value;
			answerLabel.text = _answer.ToString();
		}
	}
}
