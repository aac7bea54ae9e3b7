/*
 * Declares two callback signatures, one taking a CEvent and one taking nothing.
 */
using UnityEngine;

public delegate void DataEventHandlerFunction(CEvent e);
public delegate void EventHandlerFunction();
