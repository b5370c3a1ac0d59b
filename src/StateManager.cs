/*
 * Declares OnStateChangeHandler, a delegate type taking no arguments and returning nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public delegate void OnStateChangeHandler();
