/*
 * Exception carrying a game message, returned by Message and, with a bracketed type prefix, by
 * ToString.
 */
using System;

public class InternGameException : Exception
{

	private string message;

	public InternGameException(string message)
	{
		this.message = message;
	}

	public override string Message
	{
		get { return message; }
	}

	public override string ToString()
	{
		return string.Format("[InternGameException] " + message);
	}
}
