using System;
using Brilania.PromocionesCommons.Exceptions;

/**
 * This file contains miscellaneous utility methods.
 */

/**
 * Utility contains miscellaneous utility methods.
 */
class Utility {
  /**
   * Check an assertion.
   */
  static public void asert(bool expr) {
    // Throws a plain Exception rather than RulesParserMainException, so callers catching only
    // parser errors will not catch a failed assertion.
    if (!expr)
        throw new Exception("Error: Assertion failed.");
    
  }

  /**
   * Report an error.
   */
  static public void error(string text, int line) {
      // Line is zero-based here and shown one-based, so line 4 is reported as "Linea 5 : ...".
      throw new RulesParserMainException("Linea " + (line + 1) + " : " + text);
  }
  static public void error(string text)
  {
      throw new RulesParserMainException(text);
  }
}
