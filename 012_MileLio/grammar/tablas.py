# Pasa a C# las tablas LALR que genera `cup -expect 1 ParserReglas.cup` (Debian cup 0.11b, parser.java).
# Uso: python3 tablas.py parser.java > ../src/parser.Tablas.cs
# cup 0.11b numera $START como producción 0 y los no terminales desde 0; las acciones de
# CUP_parser_actions.cs esperan $START como producción 1 y como no terminal 0: se renumera aquí.
import re, sys

def tabla(src, nombre):
    cuerpo = re.search(nombre + r'.*?unpackFromStrings\(new String\[\] \{(.*?)\}\);', src, re.S).group(1)
    texto = ''.join(decodificar(s) for s in re.findall(r'"((?:[^"\\]|\\.)*)"', cuerpo))
    pos, filas = 2, []
    for _ in range((ord(texto[0]) << 16) | ord(texto[1])):
        n = (ord(texto[pos]) << 16) | ord(texto[pos + 1]); pos += 2
        filas.append([(ord(c) - 2 + 32768) % 65536 - 32768 for c in texto[pos:pos + n]]); pos += n
    return filas

def decodificar(s):
    return re.sub(r'\\([0-7]{1,3}|u[0-9a-fA-F]{4}|.)', lambda m: chr(int(m.group(1), 8)) if m.group(1)[0] in '01234567'
                  else chr(int(m.group(1)[1:], 16)) if m.group(1)[0] == 'u'
                  else {'n': '\n', 't': '\t', 'r': '\r', 'b': '\b', 'f': '\f'}.get(m.group(1), m.group(1)), s)

prod = {0: 1, 1: 0}
src = open(sys.argv[1]).read()
producciones = tabla(src, '_production_table')
producciones[0], producciones[1] = producciones[1], producciones[0]
producciones = [[0 if i == 1 else p[0] + 1, p[1]] for i, p in enumerate(producciones)]
acciones = [[v if i % 2 == 0 or v >= 0 else -(prod.get(-v - 1, -v - 1) + 1) for i, v in enumerate(f)] for f in tabla(src, '_action_table')]
saltos = [[v + 1 if i % 2 == 0 and v >= 0 else v for i, v in enumerate(f)] for f in tabla(src, '_reduce_table')]

def arreglo(nombre, filas):
    return ('        internal static readonly short[][] %s = new short[][] {\n' % nombre
            + ''.join('            new short[] {%s},\n' % ','.join(map(str, f)) for f in filas) + '        };\n')

print('// Generado por 012_MileLio/grammar/tablas.py desde ParserReglas.cup; no editar a mano.\n\npublic partial class parser\n{\n'
      + arreglo('_production_table', producciones) + arreglo('_action_table', acciones) + arreglo('_reduce_table', saltos) + '}')
