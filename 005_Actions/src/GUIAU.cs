/*
 * Wraps Unity's immediate-mode GUI controls so each displayed string first passes through
 * CharSetControl.fixArabicSymbols, while text fields keep editing the raw string. The public
 * TextField and TextArea overloads funnel into DoTextField. It converts the text, reserves a
 * layout rect sized by the converted string and hands off to DoTextFieldEvents. That method drives
 * a per-control TextEditor through mouse and keyboard events and, on repaint, draws either the
 * plain converted text or DrawTextWithCursor's view with cursor, selection and IME composition.
 * Labels, boxes, buttons, windows and toggles share the static buffer behind fixString. Several
 * steps reach Unity internals by reflection.
 */
using UnityEngine;
using System;
using System.Reflection;
 
public class GUIAU {
	
	/// <summary>
	/// Shared conversion buffer: fixString passes it by ref to fixArabicSymbols on every call and
	/// reads convStr straight away, so each call overwrites the previous result.
	/// </summary>
	private static CharSetControl.csRes mConvText;
	
	/// <summary>
	/// Called when a click lands inside a text field, with the converted text; its body is empty,
	/// so the call has no effect.
	/// </summary>
	static void StartKeyboard( CharSetControl.csRes text ) {
	}
	
	static void UpdateKeyBoard( int id, ref string text ) {
	}
	
	/// <summary>
	/// True when this control id holds keyboard focus; on repaint this chooses between the plain
	/// converted draw and the cursor draw.
	/// </summary>
	private static bool activeControlKeyBoard( int id ) {
		return GUIUtility.keyboardControl == id;
	}
	
	/// <summary>
	/// Maps a character index in the raw text to the matching entry of charPlaces, and callers
	/// truncate the result to an int. An empty table gives 0, and an index past the end clamps to
	/// the last entry: with 3 entries, charPos 5 returns charPlaces[2].
	/// </summary>
	private static float getCharPos( CharSetControl.csRes text, int charPos ) {
		if ( text.charPlaces.Length == 0 )
			return 0;
		return text.charPlaces.Length > charPos? text.charPlaces[charPos] : text.charPlaces[text.charPlaces.Length-1];
	}
	
	/// <summary>
	/// While drawing, swaps the editor's content to the converted string, scrolls so the cursor
	/// stays visible, and draws selection plus any alternate cursor. It then resets the offsets and
	/// restores the raw text, which the TextEditor must keep for editing.
	/// </summary>
	static void DrawTextWithCursor( TextEditor textEditor, CharSetControl.csRes text ) {
		// Cursor and selection ends are raw-text indices, so both are mapped through charPlaces
		// into positions in the converted string.
		float charPos = getCharPos( text, textEditor.pos );
		int pos = (int)charPos; 
		
		charPos = getCharPos( text, textEditor.selectPos );
		int selectPos = (int)charPos; 
		
		string content = textEditor.content.text;
		
		// Render the text
		if ( Input.compositionString.Length > 0 ) {
			// An active IME composition replaces the span between cursor and selection end:
			// convStr "abcdef" with pos 2 and selectPos 4 becomes "ab" + composition + "ef".
			textEditor.content.text = text.convStr.Substring( 0, Math.Min( pos, selectPos ) ) + Input.compositionString +
				text.convStr.Substring( Math.Max( pos, selectPos ) );
		} else {
			textEditor.content.text = text.convStr;		
		}
		
		
		// Scroll to show the pos cursor
		textEditor.graphicalCursorPos = textEditor.style.GetCursorPixelPosition(new Rect (0,0, textEditor.position.width, textEditor.position.height), textEditor.content, pos);
		// Places the IME candidate window one line below the cursor, offset by the field's own
		// position.
		Input.compositionCursorPos = textEditor.graphicalCursorPos +
			new Vector2( textEditor.position.x, textEditor.position.y + textEditor.style.lineHeight );
		// Scrolling is measured against the inner area with padding removed.
		Rect position = textEditor.style.padding.Remove(textEditor.position);
		Vector2 contentSize = textEditor.style.CalcSize( textEditor.content );
		// Horizontal scroll is dropped when content fits; otherwise the offset shifts just enough
		// to keep the cursor inside. With width 100, cursor x 150 and offset 0, 151 > 100 so the
		// offset becomes 50.
		if ( contentSize.x < position.width ) {
			textEditor.scrollOffset.x = 0;
		} else {
			if ( textEditor.graphicalCursorPos.x + 1 > textEditor.scrollOffset.x + position.width ) // scroll to show the cursor when off right edge
				textEditor.scrollOffset.x = textEditor.graphicalCursorPos.x  - position.width;
			if ( textEditor.graphicalCursorPos.x < textEditor.scrollOffset.x + textEditor.style.padding.left ) // scroll to show the cursor when off left edge
				textEditor.scrollOffset.x = textEditor.graphicalCursorPos.x  - textEditor.style.padding.left;
		}
		
		if ( contentSize.y < position.height )
		{
			textEditor.scrollOffset.y = 0;
		}
		else 
		{
			// Vertical scroll keeps the whole cursor line, not just its top, within the visible
			// height.
			if ( textEditor.graphicalCursorPos.y + textEditor.style.lineHeight > textEditor.scrollOffset.y + position.height + textEditor.style.padding.top) // sroll to show the cursor when off bottom edge
				textEditor.scrollOffset.y = textEditor.graphicalCursorPos.y - position.height - textEditor.style.padding.top  + textEditor.style.lineHeight;
			if ( textEditor.graphicalCursorPos.y < textEditor.scrollOffset.y + textEditor.style.padding.top) // scroll to show the cursor when off top edge
				textEditor.scrollOffset.y = textEditor.graphicalCursorPos.y - textEditor.style.padding.top ;
		}
		// reset the scroll offset if it's useless.
		if( textEditor.scrollOffset.y > 0 && contentSize.y - textEditor.scrollOffset.y < position.height )
			textEditor.scrollOffset.y = contentSize.y - position.height - textEditor.style.padding.top - textEditor.style.padding.bottom;
		// Clamps negative offsets from the pull-back above to 0.
		textEditor.scrollOffset.y = textEditor.scrollOffset.y>=0?textEditor.scrollOffset.y:0;
		
		
		// Fix for be able to use this code without old unity build...
		textEditor.style.contentOffset = - textEditor.scrollOffset;
	    // The style's contentOffset and, when the property exists, its internal clip offset both
	    // receive the scroll so text and clipping move together; both are zeroed again after
	    // drawing so later controls using this style are not shifted.
	    Type guistyleType = typeof(GUIStyle);
		PropertyInfo prop = guistyleType.GetProperty("Internal_clipOffset", BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
        if (prop != null)
            prop.SetValue(textEditor.style, textEditor.scrollOffset, null);
		
		// During composition the highlighted range covers the inserted composition, from pos to
		// pos plus its length, instead of the user's selection.
		if ( Input.compositionString.Length > 0 ) {
			// Draw the text with the convert
			textEditor.style.DrawWithTextSelection (textEditor.position, textEditor.content, textEditor.controlID, pos, pos + Input.compositionString.Length);
		} else {
			textEditor.style.DrawWithTextSelection (textEditor.position, textEditor.content, textEditor.controlID, pos, selectPos);
		}
		
		Type textEditorType = typeof(TextEditor);
		// Reads a private alternate cursor index by reflection; when the field exists and holds
		// anything but -1, a second cursor is drawn there.
		FieldInfo info = textEditorType.GetField("m_iAltCursorPos", BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
		if ( info != null ) {
		    object value = info.GetValue( textEditor );
			int m_iAltCursorPos = (int)value;
			
			if ( m_iAltCursorPos != -1 )
				textEditor.style.DrawCursor( textEditor.position, textEditor.content, textEditor.controlID, m_iAltCursorPos);
		}		
        textEditor.style.contentOffset = Vector2.zero;
        if (prop != null)
            prop.SetValue(textEditor.style, Vector2.zero, null);
		// Restores the raw text saved at the top so editing continues on the unconverted string.
		textEditor.content.text = content;
	}
	
	/// <summary>
	/// Runs the current Event for one field: the TextEditor keyed by id is refreshed with this
	/// call's text, rect and style, then updated by mouse or key input. Edits are copied back into
	/// content.text, which DoTextField returns. A negative maxLength means no limit.
	/// </summary>
	static void DoTextFieldEvents (CharSetControl.csRes text, Rect position, int id, GUIContent content, bool multiline, int maxLength, GUIStyle style) {
        // Truncates incoming text: maxLength 3 turns "hello" into "hel".
        if (maxLength >= 0 && content.text.Length > maxLength)
            content.text = content.text.Substring(0, maxLength);
		
		// GetStateObject returns the same TextEditor for this id on every pass, so cursor and
		// selection survive between frames while the fields below are reset each call.
		TextEditor textEditor = (TextEditor)GUIUtility.GetStateObject(typeof (TextEditor), id);
        textEditor.content.text = content.text;
        textEditor.SaveBackup();
        textEditor.position = position;
        textEditor.style = style;
        textEditor.multiline = multiline;
        textEditor.controlID = id;
        // Keeps cursor and selection within the possibly shorter text just loaded.
        textEditor.ClampPos();
		bool changed = false;
		
		Event e = Event.current;
		// The mouse position is saved here and written back to the event after the switch.
		Vector2 oldPos = Event.current.mousePosition;
		Vector2 mousePos = Event.current.mousePosition;
		e.mousePosition = mousePos;
	
		switch (e.type)
        {
            case EventType.MouseDown:
			{
				// A click inside takes both hot and keyboard control; double and triple clicks
				// select a word or paragraph when the skin settings allow, and dragging then snaps
				// to whole units.
				if (position.Contains (e.mousePosition))
				{
					StartKeyboard (text);
					GUIUtility.hotControl = id;
					GUIUtility.keyboardControl = id;
					textEditor.MoveCursorToPosition (mousePos);
					
					if (Event.current.clickCount == 2 && GUI.skin.settings.doubleClickSelectsWord)
					{
						textEditor.SelectCurrentWord ();
						textEditor.DblClickSnap (TextEditor.DblClickSnapping.WORDS);
						textEditor.MouseDragSelectsWholeWords (true);
					}
					if (Event.current.clickCount == 3 && GUI.skin.settings.tripleClickSelectsLine)
					{
						textEditor.SelectCurrentParagraph();
						textEditor.MouseDragSelectsWholeWords (true);
						textEditor.DblClickSnap (TextEditor.DblClickSnapping.PARAGRAPHS);
					}
					e.Use ();
				}
				break;
			}
			
			case EventType.MouseUp:
			{
				// Releases the mouse only if this field captured it on MouseDown.
				if (GUIUtility.hotControl == id)
					{
						textEditor.MouseDragSelectsWholeWords(false);
						GUIUtility.hotControl = 0;
						e.Use ();
					}

				break;
			}		
			case EventType.MouseDrag:
			{
				if (GUIUtility.hotControl == id)
				{
					if (e.shift)
						textEditor.MoveCursorToPosition (mousePos);
					else
						textEditor.SelectToPosition (mousePos);
					e.Use ();
				}
				break;
			}	
			case EventType.KeyDown:
            {
			
				// Key events for other controls return at once, skipping the textFieldInput and
				// change handling at the end.
				if (GUIUtility.keyboardControl != id)
					return;
				
				// Editing and navigation keys handled by the TextEditor mark the field changed and
				// copy the new text out.
				if( textEditor.HandleKeyEvent (e) ) {
					e.Use();
					changed = true;
					content.text = textEditor.content.text;
				}
				else {
                	// Other key events insert their character: tabs are ignored, and a newline is
                	// refused in single-line fields unless Alt is held.
                	if (e.keyCode == KeyCode.Tab || e.character == '\t') 
						return;
					char c = e.character;      // Needed for OSX
					if (c == '\n' && !multiline && !e.alt) 
						return;	
					Font font = style.font;
               		if (!font) 
						font = GUI.skin.font;					
					// A character is inserted only if the style's font, or the skin font when the
					// style has none, has a glyph for it. A zero character with an active
					// composition clears the selection so the composition takes its place.
					if( font.HasCharacter(c) || c == '\n') {
                    	textEditor.Insert (c);
                    	changed = true;
					} else if( c == 0 ) {
						if( Input.compositionString.Length > 0 ) {
							textEditor.ReplaceSelection ("");
							changed = true;
						}
						e.Use ();
					}
					
				}
                break;
            }
            case EventType.Repaint:
            {
				// Draw with cursor once keyboard is active...
				if ( !activeControlKeyBoard(id) ) {
					// Just shows the lastest text in the cache to detect if this text is ok
            		style.Draw (position, new GUIContent(text.convStr), id, false);
				}
				else
					DrawTextWithCursor( textEditor, text ); 
                break;
			}
		}
		
		e.mousePosition = oldPos;
		
 
		// Active with keyboard.
		if( GUIUtility.keyboardControl == id ) {
		   Type guiUtilityType = typeof(GUIUtility);
		   PropertyInfo guiUtilityInfo = guiUtilityType.GetProperty ("textFieldInput", BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
		   guiUtilityInfo.SetValue( null, true, null );
		} 
		// After any edit, flags GUI.changed and applies the length limit again, since insertions
		// can exceed it.
		if (changed) {
			GUI.changed = true;
			content.text = textEditor.content.text;
            if (maxLength >= 0 && content.text.Length > maxLength )
                content.text = content.text.Substring (0, maxLength);
            e.Use ();
        }
	}
	
	/// <summary>
	/// Converts the raw text into a fresh csRes with fixArabicSymbols, allocates a keyboard control
	/// id, sizes the layout rect from the converted string and runs DoTextFieldEvents. It returns
	/// the edited raw text. GetControlID depends on call order, so fields must be laid out in the
	/// same sequence on every pass.
	/// </summary>
	static string DoTextField( string text, int maxLength, bool multiline, GUIStyle style, GUILayoutOption[] options ) {
		
		CharSetControl.csRes convtext = new CharSetControl.csRes();
		CharSetControl.fixArabicSymbols( text, ref convtext, true );
	
		int id = GUIUtility.GetControlID (FocusType.Keyboard);
		
		Type guiContentType = typeof(GUIContent);
		// Looks up GUIContent's static Temp(string) by reflection; every content below is built by
		// invoking it.
		MethodInfo tempMethod = guiContentType.GetMethod("Temp", 
		     BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, 
		     null, 
		     CallingConventions.Any, 
		     new Type[]{typeof(String)}, 
		     null );
		
		GUIContent content = (GUIContent) tempMethod.Invoke( null, new object[] {text} );
		 
		if ( GUIUtility.keyboardControl != id ) {
			content = (GUIContent) tempMethod.Invoke( null, new object[] {text} );
		} else {
			content = (GUIContent) tempMethod.Invoke( null, new object[] {text + Input.compositionString} );
		}

		// Gets the rect WITHOUT resetting the string what is the problem
		Rect position = GUILayoutUtility.GetRect(new GUIContent( convtext.convStr ), style, options);

		// The focused branch above appended the composition string, but it is reset here to the
		// raw text, so the composition only appears at draw time in DrawTextWithCursor.
		if ( GUIUtility.keyboardControl == id ) {
			content = (GUIContent) tempMethod.Invoke( null, new object[] {text} );
		}
		
		DoTextFieldEvents( convtext, position, id, content, multiline, maxLength, style );
		
		// Reset the string close the process
		string final = content.text;
		// UpdateKeyBoard's body is empty, so final keeps the edited content.text that is returned.
		UpdateKeyBoard( id, ref final );
		
		return final;
	}

	// NORMAL
	public static string TextField( string text,
	                                params GUILayoutOption[] options ) {
		// Single-line overloads pass -1 for no length limit and default to the skin's textField
		// style.
		return DoTextField( text, -1, false, GUI.skin.textField, options );
	}
	public static string TextField( string text, int maxLength,
	                                params GUILayoutOption[] options ) {
		return DoTextField( text, maxLength, false, GUI.skin.textField, options );
	}	
	public static string TextField( string text, GUIStyle style,
	                                params GUILayoutOption[] options ) {
		return DoTextField( text, -1, false, style, options );
	}
	public static string TextField( string text, int maxLength, GUIStyle style,
	                                params GUILayoutOption[] options ) {
		return DoTextField( text, maxLength, false, style, options );
	}
	
	// Area
	public static string TextArea( string text,
	                               params GUILayoutOption[] options ) {
		// Area overloads match the field overloads but pass multiline true, which allows newline
		// insertion, and default to the skin's textArea style.
		return DoTextField( text, -1, true, GUI.skin.textArea, options );
	}
	public static string TextArea( string text, int maxLength,
	                               params GUILayoutOption[] options ) {
		return DoTextField( text, maxLength, true, GUI.skin.textArea, options );
	}
	public static string TextArea( string text,
                               GUIStyle style, 
	                           params GUILayoutOption[] options ) {
		return DoTextField( text, -1, true, style, options );
	}		
	public static string TextArea( string text, int maxLength, GUIStyle style, 
	                               params GUILayoutOption[] options ) {
		return DoTextField( text, maxLength, true, style, options );
	}	
	
	/// <summary>
	/// Converts text through the shared mConvText buffer; every wrapper below shows this converted
	/// string instead of the one passed in.
	/// </summary>
	private static string fixString( string text ) {
		CharSetControl.fixArabicSymbols( text, ref mConvText );
		return mConvText.convStr;
	}
	
	// TEXT FIELDS
	public static void Label( string text ) {
		// Each wrapper forwards the converted text to its GUILayout counterpart with the same
		// options and returns that call's result.
		GUILayout.Label( fixString(text) );
	}				
	public static void Label( string text, params GUILayoutOption[] options ) {
		GUILayout.Label( fixString(text), options );
	}
	public static void Label( string text, GUIStyle style, 
	                          params GUILayoutOption[] options ) {
		GUILayout.Label( fixString(text), style, options );
	}
	
	// BOXES
	public static void Box( string text, 
	                        params GUILayoutOption[] options ) {
		GUILayout.Box( fixString( text ), options );
	}
	public static void Box( string text, GUIStyle style,
	                        params GUILayoutOption[] options ) {
		GUILayout.Box( fixString( text ), style, options );
	}
		
	// BUTTONS
	public static bool Button( string text,
	                           params GUILayoutOption[] options ) {
		return GUILayout.Button( fixString(text), options );
	}
	public static bool Button( string text, GUIStyle style, 
	                           params GUILayoutOption[] options ) {
		return GUILayout.Button( fixString(text), style, options );
	}

	// REPEATS
	public static bool RepeatButton( string text,
	                                 params GUILayoutOption[] options ) {
		return GUILayout.RepeatButton( fixString(text), options );
	}			
	public static bool RepeatButton( string text, GUIStyle style, 
	                                 params GUILayoutOption[] options ) {
		return GUILayout.RepeatButton( fixString(text), style, options );
	}
	
	// WINDOWS
	public static Rect Window( int id, Rect screenRect, GUI.WindowFunction func, string text,
	                           params GUILayoutOption[] options ) {
		return GUILayout.Window( id, screenRect, func, fixString(text), options );
	}
	public static Rect Window( int id, Rect screenRect, GUI.WindowFunction func, string text, GUIStyle style, 
	                           params GUILayoutOption[] options ) {
		return GUILayout.Window( id, screenRect, func, fixString(text), style, options );
	}
	
	// TOGGLES
	public static bool Toggle( bool value, string text,
	                           params GUILayoutOption[] options ) {
		// Without a style argument, the skin's toggle style is passed explicitly.
		return GUILayout.Toggle( value, fixString(text), GUI.skin.toggle, options );
	}
	public static bool Toggle( bool value, string text, GUIStyle style,
	                           params GUILayoutOption[] options ) {
		return GUILayout.Toggle( value, fixString(text), style, options );
	}
	
	// GLabel
	public static void GLabel( Rect rect, string text, GUIStyle style ) {
		// Unlike the other wrappers, this draws at a fixed rect with GUI.Label instead of taking a
		// layout slot.
		GUI.Label (rect, fixString(text), style);
	}
}
