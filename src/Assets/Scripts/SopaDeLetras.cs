/*
 * Builds and runs a word search. Start loads up to three random lines from one randomly chosen
 * text file and places each word on a square char grid in one of eight directions. It then fills
 * the remaining cells with random capitals and spawns one LetraCelda per cell. Cells report clicks
 * through the static Instance, and the ordered list of selected cells is compared with the
 * recorded positions of each placed word. Finding three words schedules a full rebuild with new
 * words.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections;

public class SopaDeLetras : MonoBehaviour
{
    public static SopaDeLetras Instance;

    public GameObject letraPrefab;
    public Transform gridParent;
    public List<string> palabras;
    public int tamaño = 10;

    public Text textoPalabra1;
    public Text textoPalabra2;
    public Text textoPalabra3;

    public TextAsset[] archivosPalabras;

    [SerializeField] private GameObject spiderman;

    /// <summary>
    /// Holds cells in click order. Order matters because matching compares positions index by
    /// index.
    /// </summary>
    private List<LetraCelda> seleccionActual = new List<LetraCelda>();
    /// <summary>
    /// Keyed by word text, so two placed copies of the same word count as one find, and the second
    /// copy is skipped once the first is found.
    /// </summary>
    private HashSet<string> palabrasEncontradas = new HashSet<string>();

    [System.Serializable]
    public class PalabraGuardada
    {
        public string palabra;
        /// <summary>
        /// Cells in the word's letter order, as row and column. For reversed placements this order
        /// runs against the grid direction.
        /// </summary>
        public List<Vector2Int> posiciones;

        public PalabraGuardada(string palabra)
        {
            this.palabra = palabra;
            this.posiciones = new List<Vector2Int>();
        }
    }

    /// <summary>
    /// The default char marks an empty cell. Placement treats such cells as free, and
    /// RellenarHuecos fills exactly those cells.
    /// </summary>
    private char[,] tablero;
    private List<PalabraGuardada> palabrasColocadas = new List<PalabraGuardada>();

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        CargarPalabrasDesdeArchivo();

        tablero = new char[tamaño, tamaño];
        InicializarTablero();
        RellenarHuecos();
        GenerarVisual();
    }

    void InicializarTablero()
    {
        foreach (string palabra in palabras)
        {
            string upper = palabra.ToUpper();
            bool colocada = false;
            // Retries with a fresh random direction until one insertion succeeds. Each attempt
            // tries 100 random spots, and a word can only fit if its length is at most tamaño.
            while (!colocada)
            {
                int direccion = Random.Range(0, 8);

                switch (direccion)
                {
                    case 0: colocada = InsertarPalabraHorizontal(upper, true); break;
                    case 1: colocada = InsertarPalabraHorizontal(upper, false); break;
                    case 2: colocada = InsertarPalabraVertical(upper, true); break;
                    case 3: colocada = InsertarPalabraVertical(upper, false); break;
                    case 4: colocada = InsertarPalabraDiagonal(upper, true, true); break;
                    case 5: colocada = InsertarPalabraDiagonal(upper, false, true); break;
                    case 6: colocada = InsertarPalabraDiagonal(upper, true, false); break;
                    case 7: colocada = InsertarPalabraDiagonal(upper, false, false); break;
                }
            }
        }
    }

    bool InsertarPalabraHorizontal(string palabra, bool izquierdaADerecha)
    {
        for (int i = 0; i < 100; i++)
        {
            int fila = Random.Range(0, tamaño);
            int maxOffset = tamaño - palabra.Length;
            // maxOffset is the last starting column that still fits. For tamaño 10 and a 4-letter
            // word it is 6, and Random.Range with an exclusive max of 7 yields 0 to 6.
            int columna = Random.Range(0, maxOffset + 1);

            bool puedeInsertar = true;

            for (int j = 0; j < palabra.Length; j++)
            {
                // Reversed words are written from the right end. With columna 2 and length 4,
                // letter 0 lands in column 5 and letter 3 in column 2.
                int c = izquierdaADerecha ? columna + j : columna + (palabra.Length - 1 - j);
                char actual = tablero[fila, c];
                // A cell may be shared with an earlier word only if it already holds the same
                // letter, which lets words cross.
                if (actual != default && actual != palabra[j])
                {
                    puedeInsertar = false;
                    break;
                }
            }

            if (puedeInsertar)
            {
                var nueva = new PalabraGuardada(palabra);

                for (int j = 0; j < palabra.Length; j++)
                {
                    int c = izquierdaADerecha ? columna + j : columna + (palabra.Length - 1 - j);
                    tablero[fila, c] = palabra[j];
                    // Positions are added in letter order, not column order, so the player must
                    // click a reversed word starting from its first letter.
                    nueva.posiciones.Add(new Vector2Int(fila, c));
                }

                palabrasColocadas.Add(nueva);
                return true;
            }
        }

        return false;
    }

    bool InsertarPalabraVertical(string palabra, bool arribaAbajo)
    {
        for (int intent = 0; intent < 100; intent++)
        {
            int columna = Random.Range(0, tamaño);
            int maxOffset = tamaño - palabra.Length;
            int fila = Random.Range(0, maxOffset + 1);

            bool puedeInsertar = true;

            for (int i = 0; i < palabra.Length; i++)
            {
                int f = arribaAbajo ? fila + i : fila + (palabra.Length - 1 - i);
                char actual = tablero[f, columna];
                if (actual != default && actual != palabra[i])
                {
                    puedeInsertar = false;
                    break;
                }
            }

            if (puedeInsertar)
            {
                PalabraGuardada nueva = new PalabraGuardada(palabra);

                for (int i = 0; i < palabra.Length; i++)
                {
                    int f = arribaAbajo ? fila + i : fila + (palabra.Length - 1 - i);
                    tablero[f, columna] = palabra[i];
                    nueva.posiciones.Add(new Vector2Int(f, columna));
                }

                palabrasColocadas.Add(nueva);
                return true;
            }
        }
        return false;
    }

    bool InsertarPalabraDiagonal(string palabra, bool descendente, bool izquierdaADerecha)
    {
        for (int intent = 0; intent < 100; intent++)
        {
            int fila = Random.Range(0, tamaño);
            int columna = Random.Range(0, tamaño);

            // Unlike the straight cases, the start can be any cell, so the bounds check below
            // rejects starts from which the word would leave the grid.
            PalabraGuardada nueva = new PalabraGuardada(palabra);
            bool puedeInsertar = true;

            for (int i = 0; i < palabra.Length; i++)
            {
                // descendente moves rows down and izquierdaADerecha moves columns right, so the
                // two flags give the four diagonals.
                int f = descendente ? fila + i : fila - i;
                int c = izquierdaADerecha ? columna + i : columna - i;

                if (f < 0 || f >= tamaño || c < 0 || c >= tamaño)
                {
                    puedeInsertar = false;
                    break;
                }

                char actual = tablero[f, c];
                if (actual != default && actual != palabra[i])
                {
                    puedeInsertar = false;
                    break;
                }
            }

            if (puedeInsertar)
            {
                for (int i = 0; i < palabra.Length; i++)
                {
                    int f = descendente ? fila + i : fila - i;
                    int c = izquierdaADerecha ? columna + i : columna - i;

                    tablero[f, c] = palabra[i];
                    nueva.posiciones.Add(new Vector2Int(f, c));
                }

                palabrasColocadas.Add(nueva);
                return true;
            }
        }

        return false;
    }

    void RellenarHuecos()
    {
        for (int i = 0; i < tamaño; i++)
        {
            for (int j = 0; j < tamaño; j++)
            {
                if (tablero[i, j] == default)
                {
                    // The integer max of Random.Range is exclusive, so codes 65 to 90 are drawn.
                    tablero[i, j] = (char)Random.Range(65, 91); // Mayúsculas A-Z
                }
            }
        }
    }

    void GenerarVisual()
    {
        foreach (Transform hijo in gridParent)
        {
            // Destroy takes effect at the end of the frame, so old cells may still be children
            // while new ones are added.
            Destroy(hijo.gameObject);
        }

        for (int i = 0; i < tamaño; i++)
        {
            for (int j = 0; j < tamaño; j++)
            {
                GameObject letra = Instantiate(letraPrefab, gridParent);
                letra.name = $"Letra_{i}_{j}";
                // Each cell keeps its own row and column, which SeleccionarLetra uses to rebuild
                // the selected positions.
                letra.GetComponent<LetraCelda>().Inicializar(tablero[i, j], i, j);
            }
        }
    }


    public void SeleccionarLetra(LetraCelda celda)
    {
        // Ignores a cell that is already selected, so a repeated call cannot add the same position
        // twice.
        if (seleccionActual.Contains(celda))
            return;

        seleccionActual.Add(celda);
        celda.GetComponent<Image>().color = Color.yellow;

        // Convertir la selección actual a una lista de Vector2Int
        List<Vector2Int> seleccionPosiciones = new List<Vector2Int>();
        foreach (var l in seleccionActual)
            seleccionPosiciones.Add(new Vector2Int(l.fila, l.columna));

        foreach (PalabraGuardada pg in palabrasColocadas)
        {
            if (palabrasEncontradas.Contains(pg.palabra)) continue; // ya marcada, saltar

            // Equality needs the same cells in the same order. Selecting a word's letters out of
            // order, or with extra letters, never matches, and a selection that does not match
            // stays yellow until its cells are clicked off.
            if (SonListasIguales(pg.posiciones, seleccionPosiciones))
            {
                Debug.Log("¡Encontraste la palabra: " + pg.palabra + "!");
                palabrasEncontradas.Add(pg.palabra);

                // Pintar todas las letras de la selección en verde
                foreach (var l in seleccionActual)
                {
                    l.MarcarCorrecta();
                }

                // Limpiar selección para evitar repetición
                seleccionActual.Clear();

                // Three is the number of words loaded. If fewer words were loaded, the rebuild is
                // never scheduled.
                if (palabrasEncontradas.Count >= 3)
                {
                    // Invoke by name delays the rebuild by 1.5 s so the green word stays visible.
                    Invoke(nameof(ReiniciarJuego), 1.5f);
                }
                return;
            }
        }
    }

    bool SonListasIguales(List<Vector2Int> a, List<Vector2Int> b)
    {
        if (a.Count != b.Count) return false;
        for (int i = 0; i < a.Count; i++)
        {
            if (a[i] != b[i]) return false;
        }

        return true;
    }

    public void ReiniciarSeleccion()
    {
        foreach (var l in seleccionActual)
            l.ResetearColor();

        seleccionActual.Clear();
    }

    public void DeseleccionarLetra(LetraCelda celda)
    {
        if (seleccionActual.Contains(celda))
        {
            // Removal keeps the order of the remaining clicks, which matters for the ordered
            // comparison.
            seleccionActual.Remove(celda);
        }
    }


    public void CargarPalabrasDesdeArchivo()
    {
        palabras.Clear();

        if (archivosPalabras == null || archivosPalabras.Length == 0)
            return;

        int random = Random.Range(0, archivosPalabras.Length);
        TextAsset archivo = archivosPalabras[random];
        if (archivo == null) return;

        // Splitting on both line break characters and removing empty entries handles files with
        // either line ending without producing blank words.
        string[] lineas = archivo.text.Split(new[] { '\n', '\r' }, System.StringSplitOptions.RemoveEmptyEntries);
        List<string> todas = new List<string>(lineas);

        for (int i = 0; i < todas.Count; i++)
            todas[i] = todas[i].Trim().ToUpper();

        // Draws up to three lines without replacement. A file with fewer lines gives fewer words,
        // and the unused labels below are blanked.
        for (int i = 0; i < 3 && todas.Count > 0; i++)
        {
            int index = Random.Range(0, todas.Count);
            palabras.Add(todas[index]);
            todas.RemoveAt(index);
        }

        if (textoPalabra1) textoPalabra1.text = palabras.Count > 0 ? palabras[0] : "";
        if (textoPalabra2) textoPalabra2.text = palabras.Count > 1 ? palabras[1] : "";
        if (textoPalabra3) textoPalabra3.text = palabras.Count > 2 ? palabras[2] : "";
    }

    public IEnumerator terminado()
    {
        spiderman.SetActive(false);
        yield return new WaitForSeconds(1);
    }

    void ReiniciarJuego()
    {
        // The spiderman object is shown for one second while the board is rebuilt.
        StartCoroutine(contadorSpider());
        // Limpiar visual anterior
        foreach (Transform hijo in gridParent)
            Destroy(hijo.gameObject);

        // Limpiar estado anterior
        palabrasEncontradas.Clear();
        seleccionActual.Clear();
        palabras.Clear();
        palabrasColocadas.Clear();

        // Cargar nuevas palabras
        CargarPalabrasDesdeArchivo();

        // Generar nueva sopa
        tablero = new char[tamaño, tamaño];
        // Same build order as Start. The fresh grid must be empty before placement, and filling
        // must come after placement so only free cells get random letters.
        InicializarTablero();
        RellenarHuecos();
        GenerarVisual();
    }

    IEnumerator contadorSpider()
    {

        spiderman.SetActive(true);
        yield return new WaitForSeconds(1);
        spiderman.SetActive(false);
    }

}
