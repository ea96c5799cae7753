/*
 * One arithmetic operation, plus, minus or multiply, that formats a question such as "3 X 4" and
 * computes its answer; a random operation can also be drawn.
 */
using System;

public class MathOperation{
	
	public enum OperationType {
		Plus,
		Minus,
		Multiply
	}
	
	private OperationType _operation;
	
	public MathOperation(OperationType operationType)
	{
		_operation = operationType;
	}
	
	private string GetOperationText(OperationType operation)
	{
		switch (operation)
		{		
		case OperationType.Minus:
			return "-";
		case OperationType.Plus:
			return "+";
		case OperationType.Multiply:
			return "X";
		}
		
		return string.Empty;
	}
	
	public static MathOperation GenerateRandomOperation()
	{
		var values = Enum.GetValues(typeof(OperationType));
		// Draws evenly among the enum's values; the upper bound of Next is exclusive, so each of
		// the three can come up.
		return new MathOperation((OperationType)values.GetValue(new System.Random().Next(values.Length)));
	}
	
	public string GetOperationQuestion(int left, int right)
	{
		return left + " " + GetOperationText(_operation) + " " + right;
	}
	
	public int GetOperationAnswer(int left, int right)
	{
		switch (_operation)
		{		
		case OperationType.Minus:
			return left - right;		
		case OperationType.Plus:
			return left + right;
		case OperationType.Multiply:
			return left * right;
		}
		
		// Reached only for a value outside the three named cases.
		return -1;
	}
	
	public OperationType operation
	{
		get{ return _operation; }
		private set{ _operation = value; }
	}
}
