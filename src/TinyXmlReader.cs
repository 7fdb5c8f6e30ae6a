using UnityEngine;
using System;
/// <summary>
/// Forward-only tag scanner. Each Read moves to the next tag and sets tagName, isOpeningTag and
/// content.
/// </summary>
public class TinyXmlReader
{
	private int		idx;

	public bool		isOpeningTag = false;
	public string	tagName = string.Empty;
	public string	content = string.Empty;
	private string	xmlString = string.Empty;

	public TinyXmlReader(string newXmlString)
	{
		this.xmlString	= newXmlString;
	}

	/// <summary>
	/// Searches from _i and returns -1 when the character is absent.
	/// </summary>
	private int IndexOf(char _c, int _i)
	{
		for(int i = _i; i < xmlString.Length; i++)
		{
			if(xmlString[i] == _c) return i;
		}
		
		return -1;
	}
	
	public bool Read()
	{
		//Read until first tag
		if(idx > -1)
		{
			// Once idx is -1 it stays there, so every later Read returns false.
			idx = xmlString.IndexOf("<", idx);
		}

		//If no tag found, return false
		if(idx == -1) return false;
		
		//Tag found, skip less-than symbol
		idx++;
		
		//Get closing bracket if exists
		int closingBracket 	= IndexOf('>', idx);
		
		//Get first space if exists, and space occurs before closing bracket
		int space			= IndexOf(' ', idx);
		// The name ends at a space only if that space comes before '>'; e.g. "<promo id=1>" gives
		// "promo".
		if(space == -1 || closingBracket < space)
		{
			space			= closingBracket;
		}
		
		//Return if closing bracket wasn't found
		if(closingBracket == -1) return false;
		
		//Get tag name
		tagName				= xmlString.Substring(idx, space - idx);
		
		//Move index to end of tag
		idx					= closingBracket;
		
		//If tag name starts with forward-slash, its closing tag, otherwise its an opening tag
		if(tagName.StartsWith("/"))
		{
			// content keeps its previous value on closing tags.
			isOpeningTag	= false;
			tagName			= tagName.Remove(0, 1);
		}
		else
		{
			isOpeningTag	= true;
		}
	
		//If its an opening tag, gather the content up until next tag
		if(isOpeningTag)
		{
			//First make sure there is a next tag
			int nextTag				= xmlString.IndexOf("<", idx);
			// An opening tag with no later '<' ends the scan and returns false.
			if(nextTag == -1) return false;
			
			//Grab the string between the tags
			content					= xmlString.Substring(idx + 1, nextTag - idx -1);
			
			content					= content.Trim();
		}

		return true;
	}
	
	/// <summary>
	/// Also returns false at the closing tag named endingTag, so a loop can stop at the end of that
	/// element.
	/// </summary>
	public bool Read(string endingTag)
	{
		bool newTag = Read();
		
		if(tagName == endingTag && !isOpeningTag)
		{
			newTag = false;
		}
		
		return newTag;
	}
}
