/*
 * Six item kinds, numbered 0 to 5 in declaration order.
 */
using UnityEngine;


public enum item {
	apple,
	bazoka,
	chicken,
	m4a1,
	orange,
	purple
}
