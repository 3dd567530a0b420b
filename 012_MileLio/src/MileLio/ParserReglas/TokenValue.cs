/*
 * Holds a token's text together with the line and column where it begins and its source file name;
 * ToString returns only the text.
 */
namespace MileLio.ParserReglas {


public class TokenValue {
  public int lineBegin;
  public int charBegin;
  public string text;
  public string fileName;

  public TokenValue(string txt, int lb, int cb, string fn) {
    this.lineBegin = lb;
    this.charBegin = cb;
    this.text = txt;
    this.fileName = fn;
  }

  public TokenValue(string txt, int lb, int cb) {
    this.lineBegin = lb;
    this.charBegin = cb;
    this.text = txt;
    this.fileName = "";
  }

  public override string ToString() {
    return text;
  }
}}
