/*
 * Declares an internal delegate type with the standard sender-and-EventArgs event handler
 * signature.
 */
using System;

internal delegate void OnPopMenuItem(object sender, EventArgs e);
