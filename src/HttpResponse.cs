/*
 * Holds an HTTP response body as text, starting empty.
 */
using UnityEngine;

public class HttpResponse {
	public string text;
	
	public HttpResponse() {
		text = string.Empty;
	}
}
